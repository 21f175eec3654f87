/*
 * Click handler for the pause control. It toggles the GameManager pause, plays the matching clip,
 * and swaps its label and first child.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {
	
	public GameManager game_manager;
	
	public PlayerFriednScript pf;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown(){
		
		game_manager.setPause();
		// getPause is read after setPause, so the clip and label match the new state.
		pf.playPause(game_manager.getPause());
		
		if (game_manager.getPause()){
			transform.GetComponent<TextMesh>().text = "Continue";
			transform.GetChild(0).gameObject.SetActive(true);
		}
		else{
			transform.GetComponent<TextMesh>().text = "Pause";
			transform.GetChild(0).gameObject.SetActive(false);
		}
		
	}
}
