/*
 * Reports whether a point lies inside this singleton's 2D collider, or false when it has none.
 */
using UnityEngine;

public class LR_TrashBox : Singleton<LR_TrashBox> {

    public bool HadHitTheBox(Vector3 T) {
        if (collider2D != null) {
            return collider2D.OverlapPoint(T);
        }
        return false;
    }
	
}
