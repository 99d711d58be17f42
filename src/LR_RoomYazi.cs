/*
 * On touch, plays a sound and ping-pongs the scale to 1.5. CompleteFunc stops the loop once the
 * scale is back at 1 or below.
 */
using UnityEngine;

public class LR_RoomYazi : SCTouchBase2D
{
	public override bool OnTouchDown (Vector3 T)
	{
		iTween.ScaleTo(gameObject,iTween.Hash("scale",Vector3.one * 1.5f,"time",0.4f,"easetype",iTween.EaseType.easeOutCubic, "looptype",iTween.LoopType.pingPong, "oncomplete", "CompleteFunc"));

		LR_Sound.Sound40();
		return false;
	}

	void CompleteFunc()
	{
		if(transform.localScale.x <= 1)
		{
			iTween.Stop(gameObject);
		}
	}
}
