/*
 * Turns mouse input into game progress each frame. A raycast under the cursor finds a cable, and
 * the cable's parent goes to BombScript.cutCables. The returned code changes the counters: saves
 * and explosion cuts each count toward three, and nervous rises or falls with tension cables and
 * mistimed cuts. playerState then reports failure or victory to GameManager and runs a tilt phase
 * from nervous 15, during which a GUI texture darkens the screen. Each outcome picks a voice line
 * through PlayerFriednScript.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	
	GameManager game_manager;
	
	public int nervous; 
	int max_nervous, min_nervous;
	
	public int num_possible_explosion_happ; 
	int max_possible_explosion_happ;
	
	public int num_save;
	int max_save;
	
	bool is_on_tilt;
	int time_last_tilt, delay_tilt;
	
	public BombScript bomb;
	
	public Light scene_light;
	
	public PlayerFriednScript pf;
	
	// Use this for initialization
	void Awake () {
		game_manager = GameObject.FindGameObjectWithTag("system").GetComponent<GameManager>();
		
		// The overlay covers the screen, shifted 16 pixels down, and stays hidden until tilt
		// starts.
		guiTexture.pixelInset = new Rect(0, 0 - 16, Screen.width, Screen.height);
		guiTexture.enabled = false;
		
		is_on_tilt = false;
		
	}
	
	void Start () {
		max_nervous = 8;
		min_nervous = 0;
		nervous = 4;
		num_possible_explosion_happ = 0;
		max_possible_explosion_happ = 3;
		num_save = 0;
		max_save = 3;
		
		delay_tilt = 3;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(game_manager.getPause()){
			return;
		}
				
		RaycastHit hit;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)){
			if (hit.transform.tag == "cable"){
				GameObject cable = hit.transform.parent.gameObject;
				
				int val = bomb.cutCables(cable);
				int choose;
				switch(val){
					case 1:
						
						
						//tocar som positico
						num_save++;
						// With max_save 3, the one-more warning plays after the second save.
						if(num_save == max_save-1){
							pf.playOneMore(1);
						}
						else{
							choose = UnityEngine.Random.Range(0, 2);
							if (choose %2 == 0){
								pf.playGoodMoments();
							}
							else{
								pf.playLaughs();
							}
						}
						break;
					
					case 2:
						num_possible_explosion_happ++;
						if(num_possible_explosion_happ == max_possible_explosion_happ-1){
							pf.playOneMore(0);
						}
						else{
							pf.playGoodMoments();
						}
						break;
					
					case 3:
						nervous+=3;
						//tocar som ruim
						pf.playBadMoments();
						break;
					
					case 4:
						nervous-=2;
						//tocar som neutro
						choose = UnityEngine.Random.Range(0, 12);
						if(choose %2 ==0){
							pf.playGoodMoments();
						}
						else if (choose % 3 == 1){
							pf.playLaughs();
						}
						else{
							pf.playHints();
						}
						break;
					
					// Code 5 means the cable's button pair was not held at the click.
					case 5:
						choose = UnityEngine.Random.Range(0, 2);
						if (choose %2 == 0){
							pf.playError();
						}
						else{
							pf.playThoughts();
						}
						nervous++;
						break;
				
				}
				
			}
		}
		
		playerState();
		
	}
	
	void playerState(){
		int state = 0;
		
		//explodiu a bomba
		if (num_possible_explosion_happ >= max_possible_explosion_happ){ 
			state = -1;
			game_manager.setFail();
		}
		
		//todos os cabos cortados corretamente.
		if (num_save >= max_save && state != -1){
			// Because state was set to -1 on a failure, a victory is not reported on the same
			// frame.
			state = 1;
			game_manager.setVictory();
		}		
		
		if (nervous >= 15){
			
			// The start time is stamped only on entry; guiTexture.enabled marks that tilt has
			// begun.
			if(!guiTexture.enabled){
				time_last_tilt = game_manager.getCurTime();
				guiTexture.enabled = true;
				is_on_tilt = true;
			}
			
			// Any mouse button held during tilt restarts the delay_tilt wait of 3 seconds.
			if (Input.GetMouseButton(0) || Input.GetMouseButton(1)){
				time_last_tilt = game_manager.getCurTime();
				pf.playWait();
			}
			
			
			guiTexture.color = Color.Lerp(guiTexture.color, Color.black, 0.1f*Time.deltaTime);
			
			// After 3 seconds with no click, nervous resets to 4, which moves play to the fading
			// branch below.
			if (game_manager.getCurTime() - time_last_tilt >= delay_tilt) {
				time_last_tilt = game_manager.getCurTime();
				nervous = 4;
			}
		}
		
		else if (nervous < 15 && is_on_tilt){
			guiTexture.color = Color.Lerp(guiTexture.color, Color.clear, 0.1f*Time.deltaTime);
			
			//Ficara tilt por um tempo X. 
			if (game_manager.getCurTime() - time_last_tilt >= delay_tilt) {
				guiTexture.enabled = false;
				is_on_tilt = false;
			}
			else if(Input.GetMouseButton(0) || Input.GetMouseButton(1)){
				pf.playHints();
				time_last_tilt = game_manager.getCurTime();
				nervous = 20;
				pf.playWait();
			}
		}
		
	}

}
