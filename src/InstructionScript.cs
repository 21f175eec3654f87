using UnityEngine;

public class InstructionScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Loads the "instructions1" scene when clicked.
	/// </summary>
	void OnMouseDown(){
		Application.LoadLevel("instructions1");
	}
}
