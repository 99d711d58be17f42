/*
 * Shadow sprite that is hidden at start and serves as the drop target for the blanket piece.
 */
using UnityEngine;

public class LR_BlanketShadow : Singleton<LR_BlanketShadow>
{
	void Start()
	{
		sprender.enabled = false;
	}

	public void ShowShadow()
	{
		sprender.enabled = true;
	}

	public void HideShadow()
	{
		sprender.enabled = false;
	}

	/// <summary>
	/// Returns true whenever T falls inside the collider. Only a non-null g is reparented beside
	/// the shadow, made visible and tweened onto it, and only then is LR_DirectRoom told that the
	/// blanket step is complete.
	/// </summary>
	public bool IsHitShadow(Vector3 T,GameObject g)
	{
		if(collider2D.OverlapPoint(T))
		{
			if(g != null)
			{
				g.transform.parent = transform.parent;
				
				g.transform.localScale = Vector3.one;

				g.GetComponent<SpriteRenderer>().enabled = true;

				Vector3 vec = transform.position;
				
				vec.z = g.transform.position.z;

				iTween.MoveTo(g,vec,0.5f);

				NotifiGameComplete();
			}
			return true;
		}
		return false;
	}

	void NotifiGameComplete()
	{
		Singleton<LR_DirectRoom>.Single.CompleteBlanketPass();
	}
}
