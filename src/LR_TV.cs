/*
 * On/off switch used for both the TV and the drawer; LR_DirectRoom treats the switch as complete
 * while it is off. Start saves the off sprite and toggles once, so the switch starts out on. After
 * the trash is done, turning it off locks touch, and an attempt to turn it on locks touch and does
 * nothing. PromptClickRemind, reached through SendMessage, repeats a pulsing scale and sound until
 * the next touch.
 */
using UnityEngine;

public class LR_TV : SCTouchBase2D
{
	public Sprite on;

	public LR_TVShow show;

	Sprite off;

	bool turn;
	
	bool remind;

	bool isoneMusic = true;
	
	// Use this for initialization
	void Start ()
	{
		off = sprender.sprite;

		OnTouchDown(Vector3.zero);
	}

	public bool getIsComplete()
	{
		return !turn;
	}

	public override bool OnTouchDown (Vector3 T)
	{
		if(remind)
		{
			if(IsInvoking("TVRemindAnim"))
			{
				CancelInvoke("TVRemindAnim");
				iTween.Stop(gameObject);
				transform.localScale = Vector3.one;
			}
		}
		if(turn)
		{
			turn = false;
			sprender.sprite = off;
			if(show != null)
			{
				show.SetTVOff();
			}
			// The tag test comes first, so the tvbutton object never consumes the first-sound
			// flag; for the others, the first toggle, made from Start, is silent.
			if(gameObject.tag != "tvbutton" && !getIsFirstMusic())
			{
				LR_Sound.Sound39();//sound39
			}
			if(Singleton<LR_DirectRoom>.Single.IsCompleteTrash())
			{
				CloseTouchEvent();
			}
		}
		else
		{
			if(Singleton<LR_DirectRoom>.Single.IsCompleteTrash())
			{
				CloseTouchEvent();
				return false;
			}

			turn = true;
			sprender.sprite = on;
			if(show != null)
			{
				show.SetTVOn();
			}
			if(gameObject.tag != "tvbutton" && !getIsFirstMusic())
			{
				LR_Sound.Sound38();//sound38
			}
		}
		return false;
	}

	protected void PromptClickRemind()
	{
		// Starts only once, and only while the collider is enabled and the switch is on: a pulse
		// after 0.5 seconds, then every 1.6 seconds.
		if(!remind && collider2D != null && collider2D.enabled && turn)
		{
			remind = true;
			InvokeRepeating("TVRemindAnim",0.5f,1.6f);
		}
	}

	void TVRemindAnim()
	{
		iTween.ScaleTo(gameObject,iTween.Hash("scale",Vector3.one * 1.5f,"time",0.4f,"easetype",iTween.EaseType.easeOutCubic, "looptype",iTween.LoopType.pingPong, "oncomplete", "CompleteFunc"));

		LR_Sound.Sound42();
	}
	
	void CompleteFunc()
	{
		if(transform.localScale.x <= 1)
		{
			iTween.Stop(gameObject);
		}
	}

	/// <summary>
	/// Returns true on the first call only, and false after that.
	/// </summary>
	bool getIsFirstMusic()
	{
		if(isoneMusic)
		{
			isoneMusic = false;
			return true;
		}
		return false;
	}
}
