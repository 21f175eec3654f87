using UnityEngine;

public class CreditsScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Loads the "credits" scene when clicked.
	/// </summary>
	void OnMouseDown(){
		Application.LoadLevel("credits");
	}
}
