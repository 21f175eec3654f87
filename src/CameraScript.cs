/*
 * Tilts the camera about the pivot on the x axis in 2-degree steps per scroll event, and ignores
 * input while the game is paused.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {
	
	public Transform pivot_point;
	public GameManager game_manager;
	
	/// <summary>
	/// move_done is the total tilt applied so far, and it bounds the range of tilt.
	/// </summary>
	private float move_done=0;
	
	
	private float tran_smooth = 2; 
	private float max_offset = 20f; 
	private float min_offset = -35f; 
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(game_manager.getPause()){
			return;
		}	
		
		Vector3 scroll = Input.mouseScrollDelta;
		
		// The upper check runs before the step, so from 18 one more step reaches 20, the highest
		// value.
		if (scroll.y > 0 && move_done < max_offset){	
			transform.RotateAround (pivot_point.transform.position, new Vector3(1, 0, 0), tran_smooth);
			move_done += tran_smooth;
		}
		else if (scroll.y < 0 && move_done - tran_smooth >= min_offset){
			transform.RotateAround (pivot_point.transform.position, new Vector3(1, 0, 0), -tran_smooth);
			move_done -= tran_smooth;
		}
	
	}
}
