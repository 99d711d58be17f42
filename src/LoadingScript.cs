/*
 * Creates the billing object, waits three seconds, then loads the LivingRoom scene.
 */
using UnityEngine;
using System.Collections;

public class LoadingScript : MonoBehaviour {
	
	IEnumerator Start () {
		LR_IAP.InitStanceBilling();
		yield return new WaitForSeconds(3);
		Application.LoadLevel("LivingRoom");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
