/*
 * Rocks the object on its Z angle between 5 and -15 degrees in a linear ping-pong. The motion is
 * paused at start; a touch resumes it for 2.8 seconds, with at least 3 seconds between triggers.
 * Because time starts at 0, touches are ignored during the first 3 seconds of play.
 */
using UnityEngine;

public class LR_Muma : SCTouchBase2D 
{
	float time;

	void Start()
	{
		iTween.ValueTo(gameObject,iTween.Hash("from",new Vector3(0,0,5f),"to",new Vector3(0,0,-15),"time",1,"onupdate","UpdateFunc","easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		iTween.Pause(gameObject);
	}

	public override bool OnTouchDown (Vector3 T)
	{
		if(Time.time - time > 3.0f)
		{
			time = Time.time ;
			iTween.Resume(gameObject);
			Invoke("Complete",2.8f);
			LR_Sound.Sound41();
		}
		return false;
	}

	void UpdateFunc(Vector3 t)
	{
		transform.localEulerAngles = t;
	}

	void Complete()
	{
		iTween.Pause(gameObject);
	}
}
