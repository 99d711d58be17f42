/*
 * Sliding door pairs: each door adds itself to a shared static list at Start, and the static
 * queries scan that list. A touch starts an iTween slide between src and des. While any door is
 * moving, touches on every door are ignored until the tween's oncomplete callback clears the flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class LR_Door : SCTouchBase2D {
	
	public bool isTopDoor;
	
	public LR_Door other;
	
	public LR_ToyShadowSub block1;
	public LR_ToyShadowSub block2;
	
	Vector3 pos;
	
	bool ismove;
	
	public Vector3 src=new Vector3(-0.5838708f,0.04325014f,0);
	public Vector3 des=new Vector3(0.6404511f,0.0473994f,0);
	
	static List<LR_Door> listLRDoor=new List<LR_Door>();
	
	public bool IsMove(){
		return ismove;
	}
	
	void Start(){
		
		pos=transform.position;
		
		listLRDoor.Add(this);
	}
	
	public static bool IsAllDoorClosed(){
		foreach(LR_Door item in listLRDoor){
			if(item.IsMove()){
				return false;
			}
			
			if(!item.IsSourcePosition()){
				return false;
			}
			
		}
		return true;
	}
	
	public static bool IsMoveFlag(){
		
		foreach(LR_Door item in listLRDoor){
			if(item.IsMove()){
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// A type counts as blocked when any door holding a block of that type is still at the position
	/// it had at Start.
	/// </summary>
	public static bool IsUnblocked(int t){
	
		foreach(LR_Door item in listLRDoor){
			if(item.block1.type==t || item.block2.type==t){
				if(item.IsSourcePosition()){
					return false;
				}
			}
		}
		
		return true;
	}
	public override bool OnTouchDown (Vector3 T){
		if(IsMoveFlag()){
			return false;
		}
		
		// A top door cannot move while its partner is out of place, so the touch is passed on to
		// the partner instead.
		if(isTopDoor && !other.IsSourcePosition()){
			other.OnTouchDown(T);
			return false;
		}
		
		ismove=true;
		
		MoveTo();
		
		LR_Sound.Sound53();
		return false;
	}
	
	void MoveTo(){
		
		Vector3 v=transform.localPosition;
		if(!Mathf.Approximately(v.x,src.x)){
			v.x=src.x;
			v.y=src.y;
		}else{
			v.x=des.x;
			v.y=des.y;
		}
		
		v+=transform.parent.position;
		
		iTween.MoveTo(gameObject,iTween.Hash("position",v,"time",0.5f,"oncomplete","CompleteMoveTo"));
		
	}
	
	public bool IsSourcePosition(){
		
		return Mathf.Approximately(transform.position.x,pos.x) && Mathf.Approximately(transform.position.y,pos.y)	;
		
	}
	
	void CompleteMoveTo(){
		
		ismove=false;
		
		if(LR_DirectToy.Single.CompleteAllDoor()){
				CloseTouchEvent();
		  		other.CloseTouchEvent();
		}
	}
	
	void OnDestroy(){
		listLRDoor.Clear();
	}
}
