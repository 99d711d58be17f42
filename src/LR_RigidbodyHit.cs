/*
 * At start, puts left at the left edge and right at the right edge of the main orthographic
 * camera's view; for example, size 5 and aspect 1.6 give x = -8 and 8.
 */
using UnityEngine;

public class LR_RigidbodyHit : Singleton<LR_RigidbodyHit>
{
	public GameObject left;

	public GameObject right;

	void Start()
	{
		float w = Camera.main.orthographicSize * Camera.main.aspect;
		
		Vector3 current = left.transform.position;
		
		current.x = -w;
		
		left.transform.position = current;
		
		current = right.transform.position;
		
		current.x = w ;
		
		right.transform.position = current;
	}
}
