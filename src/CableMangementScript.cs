/*
 * Gives each of the nine child cables its CordScript outcome in Awake, before any cut can read it.
 * Cables 3, 5 and 9 save; 1, 4 and 8 explode; 2 and 7 raise tension; 6 lowers it.
 */
using UnityEngine;

public class CableMangementScript : MonoBehaviour {

	// Use this for initialization
	
	void Awake () {
		transform.FindChild("cable1").GetComponent<CordScript>().setExplode();
		transform.FindChild("cable2").GetComponent<CordScript>().setIncTension();
		transform.FindChild("cable3").GetComponent<CordScript>().setSave();
		transform.FindChild("cable4").GetComponent<CordScript>().setExplode();
		transform.FindChild("cable5").GetComponent<CordScript>().setSave();
		transform.FindChild("cable6").GetComponent<CordScript>().setLowTension();
		transform.FindChild("cable7").GetComponent<CordScript>().setIncTension();
		transform.FindChild("cable8").GetComponent<CordScript>().setExplode();
		transform.FindChild("cable9").GetComponent<CordScript>().setSave();
	}
		
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
