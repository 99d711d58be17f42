/*
 * Makes the blanket piece draggable. On the first touch it leaves its holder, which LR_Blanket
 * then slides away. While dragged it is enlarged and the shadow is shown. When it is released over
 * the shadow, its first child is handed to LR_BlanketShadow and the piece itself is destroyed.
 */
using UnityEngine;

public class LR_BlanketSub : SCTouchBase2D
{
	Rect moveRect;

	bool firstClick = true;

	public override bool OnTouchDown (Vector3 T)
	{
		LR_Sound.Sound50();

		// On the first touch only, the piece moves up to its grandparent, so it survives when the
		// holder is tweened out and destroyed.
		DetachFromHolder();
		
		transform.localScale = Vector3.one * 1.3f;
		
		Singleton<LR_BlanketShadow>.Single.ShowShadow();
		
		return true;
	}
	
	public override bool OnTouchMove (Vector3 T)
	{
		T.z = -1;
		transform.position = T;
		return true;
	}
	
	public override bool OnTouchUp (Vector3 T)
	{
		GameObject g = null;

		// The first child is the visual that the shadow takes over; with no children, a hit still
		// returns true but nothing is placed.
		if(transform.childCount > 0)
		{
			g = transform.GetChild(0).gameObject;
		}

		if(Singleton<LR_BlanketShadow>.Single.IsHitShadow(T,g))
		{
			Destroy(gameObject);
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Restores the scale, hides the shadow and clamps the piece back inside the camera view.
	/// </summary>
	public override void OnTouchOver (Vector3 T)
	{
		transform.localScale = Vector3.one;

		Singleton<LR_BlanketShadow>.Single.HideShadow();
		
		OnPostTouchOver(T);
	}

	bool DetachFromHolder()
	{
		if(firstClick)
		{
			Transform t = transform.parent.parent;

			transform.parent = t;

			Singleton<LR_Blanket>.Single.HideBlanketCurrent();
		}

		firstClick = false;

		return false;
	}

	protected void OnPostTouchOver(Vector3 T)
	{
		getLimitRect(50.0f);
		
		Vector3 current = transform.position;
		
		if(current.x <  moveRect.xMin)
		{
			current.x = moveRect.xMin;
		}
		else if(current.x > moveRect.xMax )
		{
			current.x = moveRect.xMax;
		}
		if(current.y < moveRect.yMin)
		{
			current.y = moveRect.yMin;
		}
		else if(current.y > moveRect.yMax )
		{
			current.y = moveRect.yMax;
		}
		
		transform.position = current;
	}
	
	/// <summary>
	/// The clamp rectangle is built once, on first use, while moveRect still has zero width. d is
	/// in texels and is divided by 100 to get world units. With size 5, aspect 1.5 and the camera
	/// at the origin, the rectangle runs from x -7 to 7 and y -4.5 to 4.5.
	/// </summary>
	void getLimitRect(float d = 50)
	{
		d/=100;
		if(moveRect.width <= 0)
		{
			Vector3 camposition = Camera.main.transform.position;
			
			float camheight = Camera.main.orthographicSize - d;
			float camwidth = (Camera.main.orthographicSize * Camera.main.aspect) - d ;
			moveRect = new Rect(camposition.x - camwidth, camposition.y - camheight, camwidth + camwidth, camheight + camheight);
		}
	}
}
