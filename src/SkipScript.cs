using UnityEngine;

public class SkipScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Loads the "main" scene when clicked.
	/// </summary>
	void OnMouseDown(){
		Application.LoadLevel("main");
	}
}
