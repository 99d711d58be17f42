/*
 * Swab that stays untouchable until BeginToShow slides its holder onto the screen. Dragging it
 * moves it, plays a scrub sound and sends its sprite position to LR_WuZi for painting. OnUpdate
 * reads the painted fraction and changes sprites as it grows. Above 0.89 it destroys LR_Wuzi,
 * tells LR_DirectRoom that cleaning is done and slides itself away.
 */
using UnityEngine;
using System.Collections;

public class LR_Swab : SCTouchBase2D
{
	public SpriteRenderer swabRender;
	
	public Sprite[] swabSprite;

	bool isfirsttime = true;
	
	bool isProcess;

	int begin;

	float soundTime;

	Vector3 lastPosition = Vector3.zero;
	
	void Start()
	{
		CloseTouchEvent();
	}
	
	public override void OnUpdate ()
	{
		if(isProcess)
		{
			float current = Singleton<LR_Wuzi>.Single.getProcess();
			
			// One sprite step for each 0.3 of progress: 0.65 gives floor(2.17) = 2, which shows
			// swabSprite[2]. begin only increases, so the sprite never steps back.
			int len = Mathf.FloorToInt(current / 0.3f);
			
			if(len > begin)
			{
				begin = len;
				if(begin < swabSprite.Length) 
				{
					swabRender.sprite = swabSprite[begin];
				}
			}

			if(current > 0.89f)
			{
				isProcess = false;
				Singleton<LR_Wuzi>.Single.setDestroy();
				Singleton<LR_DirectRoom>.Single.CompleteCleanMode();
				Vector3 current_position = transform.position;
				current_position.x = 10;
				iTween.MoveTo(gameObject,current_position,1.0f);
				Destroy(gameObject,1);
			}
		}
	}
	
	public void BeginToShow ()
	{
		StartCoroutine("WaitBeginToShow");
	}
	
	IEnumerator WaitBeginToShow()
	{
		float rightX = Camera.main.aspect * Camera.main.orthographicSize;

		Vector3 des = new Vector3(rightX - 0.7f ,0,-1);

		// The holder, not the swab, is moved to 0.7 units inside the right screen edge; touch is
		// enabled after one second.
		iTween.MoveTo(transform.parent.gameObject,des, 0.8f);

		yield return new WaitForSeconds(1);

		OpenTouchEvent();

		isProcess = true;
	}

	public override bool OnTouchDown (Vector3 T)
	{
		DetachFromHolder();

		return true;
	}
	
	public override bool OnTouchMove (Vector3 T)
	{
		SwabGround();

		T.z = -1;
		transform.position = T;
		
		if(Singleton<LR_Wuzi>.Single != null)
		{
			Singleton<LR_Wuzi>.Single.setPoint(swabRender.transform.position);
		}

		return true;
	}
	
	public override bool OnTouchUp (Vector3 T)
	{
		return false;
	}
	
	public override void OnTouchOver (Vector3 T)
	{
	}

	/// <summary>
	/// Runs once: the swab moves to its grandparent, then the old holder slides to x = 10 and is
	/// destroyed after one second.
	/// </summary>
	void DetachFromHolder()
	{
		if(!isfirsttime)
			return ;

		Transform t = transform.parent.parent;
		
		Transform t2 = transform.parent;
		
		transform.parent = t;

		iTween.MoveTo(t2.gameObject,new Vector3(10,0,-1),0.8f);
		
		Destroy(t2.gameObject,1);
		
		isfirsttime = false;
	}

	/// <summary>
	/// Plays the scrub sound at most every 0.5 seconds, and only when the swab has moved since the
	/// previous call. It runs before the new position is set, so it compares the last two drag
	/// positions.
	/// </summary>
	void SwabGround()
	{
		if(Time.time - soundTime > 0.5f)
		{
			if(!Mathf.Approximately(lastPosition.x,transform.position.x) ||
			   !Mathf.Approximately(lastPosition.y,transform.position.y) )
			{
				soundTime = Time.time;
				LR_Sound.Sound43();
			}
		}

		lastPosition = transform.position;
	}
}
