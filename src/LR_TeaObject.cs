/*
 * Base for tea items and slots; placement matches by equal integer type.
 */
using UnityEngine;


public class LR_TeaObject : SCTouchBase2D {
	
	public int type=0;
	
	public bool IsCanPlace(int t){
		return type==t;
	}
	
	public bool IsCanPlace(LR_TeaObject t){
		return type==t.type;
	}
	
	public virtual bool IsFillerObject(){
		
		//--填充物，是为了填补空闲的位置，使场面看起来不挤的问题...
		return false;
	}
	
}
