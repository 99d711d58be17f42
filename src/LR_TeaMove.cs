/*
 * Draggable tea item: at Start its parent is placed off screen and slid in to the right edge. The
 * first touch detaches the item and sends the emptied parent away to be destroyed. A release over
 * a matching slot snaps the item there and locks its touches. Subclasses hook into MoveStart,
 * MoveOver and PlaceMoveComplete.
 */
using UnityEngine;
using System.Collections;

public class LR_TeaMove :LR_TeaObject{

	Rect moveRect;
	
	bool firstClick=true;

	// Use this for initialization
	void Start () {
		StartCoroutine("WaitMoveOver");
	}
	
	public virtual void  MoveStart (){
	
	}

	public virtual void  MoveOver (){
		
	}
	
	public virtual void  PlaceMoveComplete (){
	
	}
	
	IEnumerator WaitMoveOver(){
		
		MoveStart();
		
		// Half the visible width of the orthographic camera, so xPos-0.4 sits just inside the
		// right edge.
		float xPos=Camera.main.orthographicSize*Camera.main.aspect;
		
		GameObject parent=transform.parent.gameObject;
		
		parent.transform.position=new Vector3(10,0,0);
		
		iTween.MoveTo(parent,new Vector3(xPos-0.4f,0,-1),0.9f);
		
		yield return new WaitForSeconds(0.5f);
		
		LR_Sound.Sound19();
		
		yield return new WaitForSeconds(0.5f);
		
		MoveOver();
	}
	
	public override bool OnTouchDown (Vector3 T){
		
		if(firstClick){
		  
		   firstClick=false;
		   
		   GameObject parent=transform.parent.gameObject;
		  
		   // Reparenting to the grandparent keeps the item on screen while its old parent is
		   // tweened off and destroyed after one second.
		   transform.parent=parent.transform.parent;
		  
		   iTween.MoveTo(parent,new Vector3(10,0,0),1.0f);
		  
		   Destroy(parent,1.0f);
		  
		}
	   
		LR_Sound.Sound20();
	   
		LR_Shadow.ShowShadow(this);
		
		return base.OnTouchDown(T);
	
	}

	public override bool OnTouchMove (Vector3 T){
		
		T.z=transform.position.z;
		
		transform.position=T;
		
		return base.OnTouchMove (T);
	}

	public override bool OnTouchUp (Vector3 T){
		
		if(LR_Shadow.OnHandleMouseUp(this,T)){
		    LR_Sound.Sound21();
		    CloseTouchEvent();
			return true;
		}
		
		return false;
	
	}

	public override void OnTouchOver (Vector3 T){
	
		LR_Shadow.HideShadow();
		
        OnPostTouchOver(T);
	
	}
	
	public void MoveToCorrectPosition(Vector3 p){
	
	    p.z=0;
		iTween.MoveTo(gameObject,p,0.5f);
		
		// Waits a little longer than the 0.5 second snap tween before clearing slots and asking
		// game_run for the next item.
		Invoke("HideShadow",0.6f);
	
	}
	
	void HideShadow(){
		LR_Shadow.HideShadow();
		
		SCGameBase.GetGame("game_run").SendMessage("RandomShowOnce");
	}
	
	protected void OnPostTouchOver(Vector3 T){
	
	
		getLimitRect();
		
		//--防止越屏
		Vector3 ps=transform.position;
		
		if(ps.x<moveRect.xMin){
			ps.x=moveRect.xMin;
		}else if(ps.x> moveRect.xMax){
			ps.x=moveRect.xMax;
		}
		
		if(ps.y<moveRect.yMin){
			ps.y=moveRect.yMin;
		}else if(ps.y>moveRect.yMax){
			ps.y=moveRect.yMax;
		}
		
		transform.position=ps;
		
	}
	
	/// <summary>
	/// d is in hundredths of a unit, so the default 20 leaves a 0.2 unit margin; the rect is built
	/// once, while its width is still zero.
	/// </summary>
	private void getLimitRect(float d=20){
		d/=100;
		
		if(moveRect.width<=0){
		
			Vector3 camera_position=Camera.main.transform.position;
			
			float yVal=Camera.main.orthographicSize-d;
			
			float xVal=Camera.main.orthographicSize*Camera.main.aspect-d;
			
			moveRect=new Rect(camera_position.x-xVal,camera_position.y-yVal,xVal+xVal,yVal+yVal);   
			
		}
	}
	
	
}
