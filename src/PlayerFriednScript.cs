/*
 * Plays the friend character's voice clips. Each play method picks a clip from its category and
 * passes it to playAudio. playAudio drops the request while a clip is still playing; otherwise it
 * starts the clip and records the GameManager time. Update plays a hint after 15 seconds without a
 * new clip, and Start plays one at once. Hints do not repeat until each one has been used.
 */
using UnityEngine;

public class PlayerFriednScript : MonoBehaviour {
	
	public GameManager game_manager;
	
	public AudioClip[] bad_moments;
	public AudioClip[] error;
	private bool first_error;
	public AudioClip[] good_moments;
	public AudioClip[] hints; 
	/// <summary>
	/// given_done marks hints already played and count tallies them, which bounds the retry loop in
	/// playHints.
	/// </summary>
	private bool[] given_done;
	private int count;
	public AudioClip[] laughs;
	public AudioClip[] loose;
	public AudioClip[] pause;
	public AudioClip[] start;
	public AudioClip[] thoughts;
	public AudioClip[] time;
	public AudioClip[] win;
	public AudioClip[] wait;
	public AudioClip[] one_more;
	
	int last_sound_time;
	int max_delay_sound;

	
	AudioSource my_audio;
	
	
	
	// Use this for initialization
	void Awake () {
		my_audio = transform.GetComponent<AudioSource>();
	}
	
	void Start () {
		first_error = true;
		given_done = new bool[hints.Length];
		for(int i =0; i < hints.Length;i++){
			given_done[i] = false;
		}
		count = 0;
		
		max_delay_sound = 15;
	
		playHints();
	}
	
	// Update is called once per frame
	void Update () {
		// last_sound_time changes only when a clip actually starts, so this retries every frame
		// until a hint gets through.
		if ((game_manager.getCurTime() - last_sound_time) >= max_delay_sound){
			playHints();
		}
		
	}
	
	
	public void playBadMoments(){
		AudioClip ac = bad_moments[UnityEngine.Random.Range(0, bad_moments.Length)];
		playAudio(ac);
	}
	
	public void playError(){
		
		AudioClip ac;
		
		// The first error call uses error[1]; later calls pick at random.
		if (first_error){
			ac = error[1];
			first_error = false;
		}
		else{
			ac = error[UnityEngine.Random.Range(0, error.Length)];
		}
		
		playAudio(ac);
		
	}
	
	public void playGoodMoments(){
		AudioClip ac = good_moments[UnityEngine.Random.Range(0, good_moments.Length)];
		playAudio(ac);
	}
	
	public void playHints(){
		AudioClip ac;
		int val;
		if (count < hints.Length){
			// While count is below hints.Length, at least one hint is unplayed, so the loop ends;
			// with 4 hints and 3 used, it redraws until it hits the last one.
			do{
				 val = UnityEngine.Random.Range(0, hints.Length);
			}while(given_done[val]);
			ac = hints[val];
			given_done[val] = true;
			count++;
			
		}
		else{
			ac = hints[UnityEngine.Random.Range(0, hints.Length)];
		}
		
		
		playAudio(ac);
		
	}
	
	public void playLaughs(){
		AudioClip ac = laughs[UnityEngine.Random.Range(0, laughs.Length)];
		playAudio(ac);
	}
	
	public void playLoose(){
		AudioClip ac = loose[UnityEngine.Random.Range(0, loose.Length)];
		playAudio(ac);
	}
	
	public void playOneMore(int i){
		// Takes one_more[0] or one_more[1], so the one_more array needs at least two clips.
		AudioClip ac = one_more[i % 2];
		playAudio(ac);	
	}
	
	
	public void playPause(bool p){
		AudioClip ac;
		
		if(p){
			// pause[0] plays on pausing and pause[1] on resuming.
			ac = pause[0];
		}
		else{
			ac = pause[1];
		}
		
		playAudio(ac);
	}
	
	public void playStart(){
		AudioClip ac = start[UnityEngine.Random.Range(0, start.Length)];
		playAudio(ac);
	}
	
	public void playThoughts(){
		AudioClip ac = thoughts[UnityEngine.Random.Range(0, thoughts.Length)];
		playAudio(ac);
	}
	
	public void playTime(){
		AudioClip ac = time[UnityEngine.Random.Range(0, time.Length)];
		playAudio(ac);
	}
	
	public void playWait(){
		AudioClip ac = wait[UnityEngine.Random.Range(0, wait.Length)];
		playAudio(ac);
	}
	
	public void playWin(){
		AudioClip ac = win[UnityEngine.Random.Range(0, win.Length)];
		playAudio(ac);
	}
	
	private void playAudio(AudioClip ac){
		// A busy source drops the new clip instead of queuing it.
		if (!my_audio.isPlaying){
			audio.clip = ac;
			audio.Play();
			last_sound_time = game_manager.getCurTime();
		}
	}


	
}
