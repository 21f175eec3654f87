using UnityEngine;

/// <summary>
/// Lists the cables this button unlocks; BombScript looks a cable up by reference in this array.
/// </summary>
public class ButtonScript : MonoBehaviour {
	
	public GameObject[] related_cord; 
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {	
	}
}
