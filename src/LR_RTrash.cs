/*
 * Draggable piece of trash that records its resting position and depth at start. A drop over
 * LR_RBox plays the throw-away animation; a drop anywhere else tweens it back home.
 */
using UnityEngine;

public class LR_RTrash : SCTouchBase2D
{
	Vector3 src;

	float depth;

	void Start()
	{
		src = transform.position;

		depth = transform.position.z;
	}

	public override bool OnTouchDown (Vector3 T)
	{
		LR_Sound.Sound45();

		// Any running return tween is stopped and the body is put to sleep, and the collider
		// becomes a trigger so the dragged piece does not push other physics objects.
		iTween.Stop(gameObject);

		EventDown();

		if(rigidbody2D != null)
		{
			rigidbody2D.Sleep();
		}

		collider2D.isTrigger = true;

		return true;
	}

	public override bool OnTouchMove (Vector3 T)
	{
		// A z of -2 draws the dragged piece in front of the scene.
		T.z = -2;
		transform.position = T;
		return true;
	}
	
	public override bool OnTouchUp (Vector3 T)
	{
		if(Singleton<LR_RBox>.Single != null && Singleton<LR_RBox>.Single.IsTrashHitBox(T))
		{
			// This piece is still a child at this point, so a count of one means it is the last
			// trash left under the parent.
			if(transform.parent.childCount <= 1)
			{
				Singleton<LR_DirectRoom>.Single.CompleteTrashTarget();
			}

			// Only this component is removed; the GameObject stays alive for the animation.
			Destroy(this);

			LR_AnimTrash.PlayTrashAnimation(gameObject,Singleton<LR_RBox>.Single.transform.position);
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Restores collision and the original depth, then tweens the piece back to its start position.
	/// </summary>
	public override void OnTouchOver (Vector3 T)
	{
		collider2D.isTrigger = false;

		Vector3 current = transform.position;

		current.z = depth;
		
		transform.position = current;

		iTween.MoveTo(gameObject,src,0.4f);

		LR_Sound.Sound47();

		EventUp();
	}
	
	void EventDown()
	{
		transform.localScale = Vector3.one * 1.3f;
	}
	
	void EventUp()
	{
		transform.localScale = Vector3.one;
	}
}
