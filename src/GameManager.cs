/*
 * Runs the round's clock and its end state. Player reports results through setVictory and setFail.
 * Update turns either result into a one-time ending that widens the camera, shows the win or lose
 * object and, after delay_end_game seconds, loads the credits scene. It also adds a bomb spark as
 * the clock passes each time_zones entry and shows max_time with a seconds countdown. setPause
 * toggles Time.timeScale, which other scripts read through getPause.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	
	public BombScript bomb;
	private int current_time;
	private int delay_end_game;
	private int initial_end_game;
	
	private int cur_time_zone;
	public float[] time_zones;
	
	private bool victory, fail, end_game;
	
	public TextMesh show_time;
	
	public int max_time;
	int last_sec;
	bool change_secs;
	
	public Transform end_camera;
	
	public GameObject win, loose;
	
	public PlayerFriednScript pf;
	
	
	bool pause;
	
	// Use this for initialization
	void Start () {
		victory=false;
		fail=false;
		end_game = false;
		
		pause = false;
		
		current_time = (int) Time.time;
		
		cur_time_zone = 0;
		
		max_time = 3;
		
		pf.playStart();
		
		delay_end_game = 10;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (victory && !fail && !end_game){
			pf.playWin();
			Camera.main.fieldOfView = 160;
			win.SetActive(true);
			end_game = true;
			// end_game makes this run once, and initial_end_game starts the 10-second wait before
			// credits.
			initial_end_game = current_time;
			
		}
		
		// The loss ending also fires when max_time drops below zero, so running out of time fails
		// the round.
		if (fail && !victory || max_time < 0){
			if (!end_game){
				Camera.main.fieldOfView = 160;
				bomb.gameObject.SetActive(false);
				pf.playLoose();
				loose.SetActive(true);
				end_game = true;
				initial_end_game = current_time;
			}
		}
		
		if(end_game && current_time - initial_end_game >= delay_end_game){
			Application.LoadLevel("credits");
		}
		
		last_sec = current_time;
		current_time = (int) Time.time;
		
		
		// Only the next entry is compared, so time_zones must rise; each entry passed adds one
		// spark and one voice line.
		if (cur_time_zone<time_zones.Length && current_time > time_zones[cur_time_zone]){
			bomb.setNewSpark();
			cur_time_zone++;
			
			int choose = UnityEngine.Random.Range(0, 2);
			if (choose %2 == 0){
				pf.playTime();
			}
			else{
				pf.playThoughts();
			}
		}
		
		
		// The countdown runs 59 to 0 on the whole-second clock; at 119 s, 59 - 119 % 60 = 0. The
		// last_sec test makes max_time drop once per new second at zero.
		int cur_sec = 59 - current_time % 60;
		if (cur_sec == 0 && last_sec != current_time){
			max_time--;
			pf.playTime();
		}
		
		print(max_time+"  "+cur_sec);
		show_time.text = max_time + " : " + cur_sec;
		
		
	}
	
	public void setVictory(){
		this.victory = true;
		this.fail = false;
	}
	
	public void setFail(){
		this.fail = true;
		this.victory = false;
	}
	
	public void setPause(){
		pause = !pause;
		if(pause){
			Time.timeScale = 0;
		}
		else{
			Time.timeScale = 1;
		}
	}
	
	public bool getPause(){
		return pause;
	}
	
	public int getCurTime(){
		return this.current_time;
	}
	
	public bool getVictory(){
		return victory;
	}
	
	public bool getLoose(){
		return fail;
	}
	
}
