/*
 * Stores one cable's outcome code for BombScript: 1 save, 2 explode, 3 more tension, 4 less
 * tension.
 */
using UnityEngine;

public class CordScript : MonoBehaviour {
	
	private int value;
	
	public void setSave(){
		value = 1;
	}
	
	public void setExplode(){
		value = 2;
	}
	
	public void setIncTension(){
		value = 3;
	}
	
	public void setLowTension(){
		value = 4;
	}
	
	public int getValue(){
		return value;
	}
	
}
