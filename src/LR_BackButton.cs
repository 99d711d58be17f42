/*
 * A back button that loads LivingRoom when a release lands inside its collider, unless
 * HG_NGUIScript.IsStateOfShow() is true.
 */
using UnityEngine;

public class LR_BackButton : SCTouchButton2D
{
	public static bool CannotOnClick()
	{
		return HG_NGUIScript.IsStateOfShow();
	}

	void ReceiveInflateWarn()
	{
		// Pulses between the current scale and 1.3 every 0.4 s in a ping-pong loop; nothing here
		// stops it.
		iTween.ScaleTo(gameObject,iTween.Hash("scale",Vector3.one * 1.3f,"time",0.4f,"easetype",iTween.EaseType.easeOutCubic, "looptype",iTween.LoopType.pingPong));
	}

	public override void OnClick()
	{
		if(CannotOnClick())
		{
			return;
		}
		Application.LoadLevel("LivingRoom");
	}
}
