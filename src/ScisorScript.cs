using UnityEngine;

/// <summary>
/// Each frame puts the scissors at the mouse position as viewport coordinates from 0 to 1.
/// </summary>
public class ScisorScript : MonoBehaviour {
	
	// Use this for initialization
	
	void Awake () {
		transform.localPosition = Camera.main.ScreenToViewportPoint(Input.mousePosition);
	}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.localPosition = Camera.main.ScreenToViewportPoint(Input.mousePosition);
	}
}
