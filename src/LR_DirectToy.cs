/*
 * Runs the toy stage's timeline: it plays a sound at start and shows the toy object after two
 * seconds. Once every shadow is filled, it sets the completion flag, plays a screen effect after
 * one second and messages the back button after two.
 */
using UnityEngine;
using System.Collections;

public class LR_DirectToy : Singleton<LR_DirectToy> {
	
	public GameObject toy;
	
	bool isalltoy;
	
	void Start(){
		LR_Sound.Sound62(gameObject);
		StartCoroutine("BeginToGameRunProcess");
	}
	
	IEnumerator BeginToGameRunProcess(){
		
		yield return new WaitForSeconds(2.0f);
		
		toy.SetActive(true);
		
		LR_Sound.Sound52();
	
	}
	
	public void CompleteToy(){
		
		Invoke("PlayGloalEffect",1.0f);
		
		isalltoy=true;
		
		StartCoroutine("CompleteToyProcess");
	}
	
	public bool CompleteAllDoor(){
			
		return isalltoy;
	}
	
	void PlayGloalEffect(){
		OtherEffect.getSingle.PlayScreenEffect();
	}
	
	IEnumerator CompleteToyProcess(){
		yield return new WaitForSeconds(2.0f);
		//--send message to backbutton 
		GameObject btn=SCGameBase.GetGame("backbutton");
		
		if(btn!=null){
			btn.SendMessage("ReceiveInflateWarn");
		}
	}
	
}
