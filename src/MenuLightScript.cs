using UnityEngine;

/// <summary>
/// Circles the menu light around the pivot, 1 degree per frame around Z.
/// </summary>
public class MenuLightScript : MonoBehaviour {
	
	public GameObject pivot_point;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		transform.RotateAround (pivot_point.transform.position, new Vector3(0, 0, 1), 1);
	}
}
