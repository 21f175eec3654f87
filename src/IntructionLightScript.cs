/*
 * Moves the object along its local z axis by 0.01 per frame and reverses when the travelled offset
 * reaches 1 or -1. It first moves 1 unit out, then swings 2 units each way.
 */
using UnityEngine;

public class IntructionLightScript : MonoBehaviour {

	private float velocity;
	private float max_sum = 1, max_sub = -1;
	private float act_val;
	private bool dir;
	

	// Use this for initialization
	void Start () {
		velocity = 0.01f;
	}
	
	// Update is called once per frame
	void Update () {
		if (!dir){
			transform.Translate(new Vector3(0, 0,velocity));
			act_val += velocity;
			if (act_val >= max_sum){
				dir = !dir;
			}
		}
		else{
			transform.Translate(new Vector3(0, 0, - velocity));
			act_val -= velocity;
			if (act_val <= max_sub){
				dir = !dir;
			}
		}
	}
}
