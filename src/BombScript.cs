/*
 * Runs the bomb's cable-cutting rules and its particle effects. Player passes the cable under the
 * cursor to cutCables every frame. On a fresh left click, the method finds which of the three
 * button groups in ButtonsControlScript lists that cable, and the cut goes ahead only if that
 * group's match flag is set. A cut spreads the two cable halves apart, plays the attached audio,
 * lights one LED for values 1 or 2, and returns the CordScript value. It returns 5 for an
 * unmatched group and 0 when there was no click. GameManager calls setNewSpark as time passes.
 */
using UnityEngine;
using System;

public class BombScript : MonoBehaviour {
	
	private GameObject bomb_body;
	public ButtonsControlScript btn_ctrl_script;
	
	//Particulas
	GameObject[] particles;
	
	public LedScript explosive, save;
	
	float move;

	void Awake () {
		btn_ctrl_script = transform.GetComponentInChildren<ButtonsControlScript>();
		// Awake gathers child references before other scripts use them, and turns every Sparks
		// emitter off so setNewSpark can light them one at a time.
		bomb_body = gameObject.transform.FindChild("bomb").gameObject;
		
		// pegando filho que é uma particula
		for (int i = 0; i < bomb_body.transform.childCount; i++){
			if (bomb_body.transform.GetChild(i).tag == "particle" && bomb_body.transform.GetChild(i).name == "Sparks"){
				bomb_body.transform.GetChild(i).GetComponent<ParticleEmitter>().emit = false; 
			}
		}
	}
	
	void Start () {
		move = 0.05f;
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	
	public void turnOff(){
		gameObject.SetActive(false);
	}
	
	public int cutCables(GameObject cable){
		
		GameObject cable_1 = cable.transform.FindChild(cable.name + "_1").gameObject;
		GameObject cable_2 = cable.transform.FindChild(cable.name + "_2").gameObject;
		
		if(Input.GetMouseButtonDown(0)){
			// checar se a vez do cabo
			int cont;
			bool find = false;
			// cont stops at the first of buttons 0 to 2 whose related_cord holds this cable; that
			// index is the match group tested next.
			for(cont = 0; cont < 3; cont++){
				ButtonScript btn_script = btn_ctrl_script.buttons[cont].GetComponent<ButtonScript>();
			
				for(int j = 0; j < btn_script.related_cord.Length; j++){
					if (cable.Equals(btn_script.related_cord[j])){
						find = true;
						break;
					}
				}
				
				if (find){
					break;
				}
			}
			
			
			if(btn_ctrl_script.getMatch(cont)) {
			
				// With move = 0.05, the halves go to local x = -0.05 and +0.05, opening a visible
				// gap at the cut.
				cable_1.transform.localPosition = new Vector3(-move, cable_1.transform.localPosition.y, cable_1.transform.localPosition.z);
				cable_2.transform.localPosition = new Vector3(move, cable_2.transform.localPosition.y, cable_2.transform.localPosition.z);
				audio.Play();
				
				int val = cable.GetComponent<CordScript>().getValue();
				
				
				
				if(val == 1){
					save.setLight();
				}
				
				if (val == 2){
					explosive.setLight();
				}
				
				// Value 3 or 4 still counts as a cut but lights no LED; Player reads the code to
				// change nervous.
				return val;
			}
			
			// nao eh a vez do cabo
			return 5;
			
		}
		return 0;
	}
	
	public void setNewSpark(){
		for (int i = 0; i < bomb_body.transform.childCount; i++){
			GameObject aux = bomb_body.transform.GetChild(i).gameObject;
			
			// Only emitters still off qualify, and break stops after one, so each call adds
			// exactly one more spark until all are lit.
			if (aux.tag == "particle" && aux.name == "Sparks" && !aux.GetComponent<ParticleEmitter>().emit){
				bomb_body.transform.GetChild(i).GetComponent<ParticleEmitter>().emit = true; 
				break;
			}
				
		}
	}
	
	public void setNewFlameBall(){
		GameObject flame = bomb_body.transform.FindChild("Smoke Trail").gameObject; 
		flame.SetActive(true);
		flame.GetComponent<ParticleEmitter>().emit = true;
	}
	
}
