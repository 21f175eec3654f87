using UnityEngine;

public class LedScript : MonoBehaviour {
	public GameManager game_manager;
	public Material led_color;
	public GameObject[] led;

	private int cur_led;

	// Use this for initialization
	void Start () {
		cur_led = 0;
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Lights the next unlit lamp in array order; once every lamp is lit, further calls do nothing.
	/// </summary>
	public void setLight() {
		if (cur_led < led.Length) {
			// Assigning .material gives this renderer its own material instance, so other lamps
			// stay unaffected.
			led [cur_led].GetComponent<MeshRenderer> ().material = led_color;
			cur_led++;
		}
	}

}
