/*
 * Tracks the toy shadow slots under this object; a matching drop marks a slot filled by setting
 * its type to -1. Update scans every frame until all slots are -1, then reports completion once.
 */
using UnityEngine;
using System.Collections.Generic;

public class LR_ToyShadow : Singleton<LR_ToyShadow> {
	
	List<LR_ToyShadowSub> listShadow=new List<LR_ToyShadowSub>();
	
	bool isscanning=true;
	
	// Use this for initialization
	void Start () {
	    
		if(transform.childCount>0){
		   for(int i=0; i<transform.childCount;i++){
		     Transform tfs=transform.GetChild(i);	   
			 listShadow.Add(tfs.gameObject.GetComponent<LR_ToyShadowSub>());
		   }
		}
		
	}
	
	void Update(){
		
		if(isscanning){
			Scanning();
		}
	}
	
	public bool IsHitShadow(LR_Toy E,Vector3 T){
		
	    foreach(LR_ToyShadowSub item in listShadow){
			
			Collider2D colli2D=item.collider2D;
			
			if(E.type==item.type && colli2D.OverlapPoint(T)){
				
				// Even a matching drop is refused while a door holding this type's block sits at
				// its start position.
				if(!LR_Door.IsUnblocked(E.type)){
				     //--关门时，当前不接受有动物穿过去...
					 return false;
				}
				item.type=-1;
				
				E.transform.localEulerAngles=Vector3.zero;
				
				Vector3 p=item.transform.position;
				
				E.ITweenMove(p);
				
				return true;
			}
		
		}
		
		return false;
	}
	
	void  Scanning(){
		foreach(LR_ToyShadowSub item in listShadow){
			if(item.type!=-1){
			  return;
			}
		}
		
		isscanning=false;
		
		LR_DirectToy.Single.CompleteToy();
	}
	
}
