/*
 * Singleton trash box whose 2D collider decides whether a point where trash is dropped counts as a
 * hit.
 */
using UnityEngine;

public class LR_RBox : Singleton<LR_RBox> 
{
	public bool IsTrashHitBox(Vector3 T)
	{
		return collider2D.OverlapPoint(T);
	}
}
