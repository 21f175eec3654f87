using UnityEngine;

public class MenuScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Loads the "menu" scene when clicked.
	/// </summary>
	void OnMouseDown(){
		Application.LoadLevel("menu");
	}
}
