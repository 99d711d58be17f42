using UnityEngine;

public class LR_AnimTrash : MonoBehaviour
{
	const float flyTime = 0.5f;

	public static void PlayTrashAnimation(GameObject trash, Vector3 binPosition)
	{
		// Leaves its group at once, so the group's count tells how many pieces are left.
		trash.transform.parent = null;
		binPosition.z = -2;
		iTween.MoveTo(trash, binPosition, flyTime);
		iTween.ScaleTo(trash, Vector3.one * 0.2f, flyTime);
		Destroy(trash, flyTime);
	}
}
