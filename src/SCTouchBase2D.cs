/*
 * One mouse-driven touch dispatcher shared by every instance: whichever instance updates first in
 * a frame runs DispatchTouch. On a press it picks the touchable script whose collider contains the
 * point and whose z is smallest, that is nearest the camera. If that script's OnTouchDown returns
 * true it becomes the holder: it gets OnTouchMove while the button stays down and OnTouchUp on
 * release, then OnTouchOver when OnTouchUp returns false.
 */
using UnityEngine;

public class SCTouchBase2D : SCGameBase
{
	static SCTouchBase2D holder;

	/// <summary>
	/// Shared by all instances, so touches are dispatched once per frame however many scripts
	/// update.
	/// </summary>
	static int dispatchFrame = -1;

	void Update()
	{
		// Runs for every instance every frame, whether it dispatches or not.
		OnUpdate();
		if(dispatchFrame != Time.frameCount)
		{
			dispatchFrame = Time.frameCount;
			DispatchTouch();
		}
	}

	static void DispatchTouch()
	{
		Vector3 T = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// The world point is flattened to z 0 before the overlap tests.
		T.z = 0;
		if(Input.GetMouseButtonDown(0))
		{
			holder = null;
			SCTouchBase2D front = null;
			foreach(SCTouchBase2D item in FindObjectsOfType<SCTouchBase2D>())
			{
				// When two scripts have equal z, the first one found stays picked.
				if(item.IsTouchable() && item.collider2D.OverlapPoint(T) &&
				   (front == null || item.transform.position.z < front.transform.position.z))
				{
					front = item;
				}
			}
			if(front != null && front.OnTouchDown(T))
			{
				holder = front;
			}
		}
		else if(holder != null && Input.GetMouseButton(0))
		{
			holder.OnTouchMove(T);
		}
		if(holder != null && Input.GetMouseButtonUp(0))
		{
			SCTouchBase2D released = holder;
			// Cleared before the callbacks, so the released script is no longer the holder while
			// they run.
			holder = null;
			if(!released.OnTouchUp(T))
			{
				released.OnTouchOver(T);
			}
		}
	}

	bool IsTouchable()
	{
		// A disabled script or a disabled or missing 2D collider can't be picked, which is how
		// CloseTouchEvent takes a script out of touch.
		return enabled && collider2D != null && collider2D.enabled;
	}

	public virtual void OnUpdate()
	{

	}

	public virtual bool OnTouchDown(Vector3 T)
	{
		return true;
	}

	public virtual bool OnTouchMove(Vector3 T)
	{
		return true;
	}

	public virtual bool OnTouchUp(Vector3 T)
	{
		// By default a release counts as not handled, so OnTouchOver follows.
		return false;
	}

	public virtual void OnTouchOver(Vector3 T)
	{

	}

	public void OpenTouchEvent()
	{
		if(collider2D != null)
		{
			collider2D.enabled = true;
		}
	}

	public void CloseTouchEvent()
	{
		if(collider2D != null)
		{
			collider2D.enabled = false;
		}
	}
}
