/*
 * A click is a release inside the button's own collider: OnClick runs and OnTouchOver is skipped,
 * while a release outside returns false so OnTouchOver runs.
 */
using UnityEngine;

public class SCTouchButton2D : SCTouchBase2D
{
	public override bool OnTouchUp(Vector3 T)
	{
		if(collider2D.OverlapPoint(T))
		{
			OnClick();
			return true;
		}
		return false;
	}

	public virtual void OnClick()
	{

	}
}
