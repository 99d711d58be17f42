/*
 * Pins the left and right objects to the camera's horizontal view edges, at y 0, on start.
 */
using UnityEngine;

public class LR_ToyHit : SCGameBase {
	
	public GameObject left;
	public GameObject right;
	
	// Use this for initialization
	void Start () {
		
		float xPosVal=Camera.main.aspect*Camera.main.orthographicSize;
		
		left.transform.position=new Vector3(-xPosVal,0,0);
		right.transform.position=new Vector3(xPosVal,0,0);
		
	}
}
