/*
 * Target slots for tea items: the parent object collects its child slots into a shared static list
 * and hides them. A dropped item snaps to the first slot of matching type whose collider contains
 * the drop point, and that slot is destroyed on the next HideShadow call.
 */
using UnityEngine;
using System.Collections.Generic;

public class LR_Shadow : LR_TeaObject{

	public static List<LR_Shadow> listColliderShadow=new List<LR_Shadow>();
	static LR_Shadow currentShadow=null;

	void Start () {
	
		if(transform.childCount>0){
		
			// A child slot with no children of its own skips this block, so only the parent
			// rebuilds the list.
			listColliderShadow.Clear();
			
			for(int i=0;i<transform.childCount;++i){
			
				listColliderShadow.Add(transform.GetChild(i).GetComponent<LR_Shadow>());
				
			}
			
			//--set all shadow collider closed...
			HideShadow();
			
		}
       
	}

	void OnDestroy(){
	
	}
	
	public static bool OnHandleMouseUp(LR_TeaObject  t,Vector2 p){
	
		foreach(LR_Shadow item in listColliderShadow){
		
			if(item.IsCanPlace(t) && item.collider2D.OverlapPoint(p)){
			
			    currentShadow=item;
				
				((LR_TeaMove)t).MoveToCorrectPosition(item.transform.position);
				
				return true;
			}
		
		}
		
		return false;
	
	}

	public static void ShowShadow(){
	
		foreach(LR_Shadow item in listColliderShadow){
		
			if(item.sprender!=null)
			  item.sprender.enabled=true;
        
		}
	
	}

	public static void ShowShadow(LR_TeaObject t){

		foreach(LR_Shadow item in listColliderShadow){
			
			if(t.type!=item.type)
			   continue;
			
			if(item.sprender!=null)
			  item.sprender.enabled=true;
		}
		
	}

	public static void HideShadow(){
	
		// The slot filled by the last successful drop is removed here, so it cannot take a second
		// item.
		if(currentShadow!=null){
			listColliderShadow.Remove(currentShadow);
			Destroy(currentShadow.gameObject);
			currentShadow=null;
		}
	
		foreach(LR_Shadow item in listColliderShadow){
		
			if(item.sprender!=null)
			    item.sprender.enabled=false;
		}
		
	}

	
}
