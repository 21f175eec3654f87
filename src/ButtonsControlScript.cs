/*
 * Tracks three key pairs and exposes a per-group match flag that BombScript checks before allowing
 * a cut. Each frame, buttonClick adds 1 to match_count on a key press and subtracts 1 on a
 * release. Update then sets match[i] only when that count is exactly 2, that is, both keys of the
 * pair are held. The pairs are Q and S for group 0, A and W for group 1, and Z and X for group 2.
 */
using UnityEngine;

public class ButtonsControlScript : MonoBehaviour {
	
	public GameObject[] buttons;
	
	private float max_pressure;
	
	private int[] match_count = new int[3];
	public bool[] match = new bool[3];
	
	// Use this for initialization
	void Start () {
		max_pressure = 0.01f;
	}
	
	// Update is called once per frame
	void Update () {		
		buttonClick();
		
		for(int i = 0; i < 3; i++){
			if (match_count[i] == 2){
				match[i] = true;
			}
			else{
				match[i] = false;
			}
		}
	}
	
	/// <summary>
	/// val_btn keeps only the last key event of the frame, as a 1-based button number that is
	/// negative for a press and positive for a release; if several keys change in one frame, only
	/// the last one is animated.
	/// </summary>
	void buttonClick(){
		int val_btn = 0;
		
		if(Input.GetKeyDown(KeyCode.Q)){
			match_count[0]++;
			val_btn = -1;
			audio.Play();
		}
		else if(Input.GetKeyUp(KeyCode.Q)){
			match_count[0]--;
			val_btn = 1;
			audio.Play();
		}
		
		if(Input.GetKeyDown(KeyCode.A)){
			match_count[1]++;
			val_btn = -2;
			audio.Play();
		}
		else if(Input.GetKeyUp(KeyCode.A)){
			match_count[1]--;
			val_btn = 2;
			audio.Play();
		}
		
		if(Input.GetKeyDown(KeyCode.Z)){
			match_count[2]++;
			val_btn = -3;
			audio.Play();
		}
		else if(Input.GetKeyUp(KeyCode.Z)){
			match_count[2]--;
			val_btn = 3;
			audio.Play();
		}
		
		if(Input.GetKeyDown(KeyCode.W)){
			match_count[1]++;
			val_btn = -4;
			audio.Play();
		}
		else if(Input.GetKeyUp(KeyCode.W)){
			match_count[1]--;
			val_btn = 4;
			audio.Play();
		}
		
		if(Input.GetKeyDown(KeyCode.S)){
			match_count[0]++;
			val_btn = -5;
			audio.Play();
		}
		else if(Input.GetKeyUp(KeyCode.S)){
			match_count[0]--;
			val_btn = 5;
			audio.Play();
		}
		
		if(Input.GetKeyDown(KeyCode.X)){
			match_count[2]++;
			val_btn = -6;
			audio.Play();
		}
		else if(Input.GetKeyUp(KeyCode.X)){
			match_count[2]--;
			val_btn = 6;
			audio.Play();
		}
		
		
		if (val_btn > 0){
			// A release pushes the button's first child to z = 0.01; releasing W gives val_btn 4,
			// so buttons[3] moves.
			buttons[val_btn-1].transform.GetChild(0).localPosition = new Vector3(buttons[val_btn-1].transform.GetChild(0).localPosition.x, buttons[val_btn-1].transform.GetChild(0).localPosition.y, max_pressure);
		}
		else if (val_btn < 0){
			// A press pulls it to z = -0.01; pressing S gives -5, so -(-5)-1 = 4 picks buttons[4].
			buttons[-1*val_btn-1].transform.GetChild(0).localPosition = new Vector3(buttons[-1*val_btn-1].transform.GetChild(0).localPosition.x, buttons[-1*val_btn-1].transform.GetChild(0).localPosition.y, -max_pressure);
		}
	}
	
	public bool getMatch(int i){
		return match[i];
	}
}
