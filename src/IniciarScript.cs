using UnityEngine;

public class IniciarScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Loads the "instructions2" scene when clicked.
	/// </summary>
	void OnMouseDown(){
		Application.LoadLevel("instructions2");
	}
}
