/*
 * Draggable animal toy: touching it enlarges it, turns its collider into a trigger and sleeps its
 * physics body. Dropping it over a free matching shadow removes the body, locks touches, tweens it
 * onto the shadow and then attaches a shadow sprite. OnTouchOver restores normal scale and solid
 * collision.
 */
using UnityEngine;

public class LR_Toy : SCTouchBase2D {
	
	Vector3 toPosition;
	
	public int type=-1;
	
	static Vector3[] shadow_pos={
	               /*bug001*/ new Vector3(-0.06f,-0.48f,0.1f),
	               /*bug002*/ new Vector3(-0.01f,-0.65f,0.1f),
				   /*bug003*/ new Vector3(-0.02f,-0.38f,0.1f),
				   /*bug004*/ new Vector3(-0.04f,-0.29f,0.1f),
				   /*bug005*/ new Vector3(-0.13f,-0.77f,0.1f),
				   /*bug006*/ new Vector3(-0.02f,-0.43f,0.1f),
				   /*bug007*/ new Vector3(-0.0f,-0.43f,0.1f),
				   /*bug008*/ new Vector3(-0.11f,-0.37f,0.1f),
				   /*bug009*/ new Vector3(0.138f,-0.57f,0.1f),
				   /*bug010*/ new Vector3(-0.04f,-0.37f,0.1f),
				   /*bug011*/ new Vector3(-0.04f,-0.37f,0.1f),
				   /*bug012*/ new Vector3(-0.02f,-0.28f,0.1f) };
	
	public override bool OnTouchDown (Vector3 T){
		
		LR_Sound.Sound54();
		
		collider2D.isTrigger=true;
		
		rigidbody2D.Sleep();
		
		transform.localScale=Vector3.one*1.4f;
		
		return true;
	}
	
	public override bool OnTouchMove (Vector3 T){
		
		// A fixed z of -1 keeps the dragged toy at one depth, whatever depth it started at.
		T.z=-1;
		
		transform.position=T;
		
		return true;
	}
	
	public override bool OnTouchUp (Vector3 T){
		
		if(LR_ToyShadow.Single.IsHitShadow(this,T)){
			Destroy(rigidbody2D);
			CloseTouchEvent();
			
			LR_Sound.Sound55();
			
			return true;
		}
		
		return false;
	}
	
	public override void OnTouchOver (Vector3 T){
		
		
		collider2D.isTrigger=false;
		
		transform.localScale=Vector3.one;
	}
	
	public void ITweenMove(Vector3 P){
		
		// Lowers z by 0.1 relative to the slot so the toy sits at a different depth from the slot
		// it lands on.
		P.z-=0.1f;
		
		iTween.MoveTo(gameObject,P,0.5f);
		
		iTween.ScaleTo(gameObject,Vector3.one,0.5f);
		
		toPosition=P;
		
		Invoke("DothingWaitMove",0.5f);
	}
	
	void DothingWaitMove(){
		
		OtherEffect.getSingle.PlayStarEffect(toPosition);
		
		GameObject shadow=SCGameBase.getInstance("toy_shadow_12");
		
		if(shadow!=null){
			
			shadow.transform.parent=transform;
			
			// type indexes shadow_pos, so it must be between 0 and 11; the default of -1 is
			// outside that range.
			shadow.transform.localPosition=shadow_pos[type];
			
			SpecialAnimal(shadow.transform);
		}
		
	}
	
	private void SpecialAnimal(Transform shadow){
		
		// Types 3 and 6 get an adjusted offset or width after the table position has been applied.
		if(type==3){
			shadow.localPosition=new Vector3(0.05f,-0.29f,0.1f);
			shadow.localScale=new Vector3(0.6f,1,1);
		}else if(type==6){
			shadow.localScale=new Vector3(1.2f,1,1);
		}
		
	}
}
