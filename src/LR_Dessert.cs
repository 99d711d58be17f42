/*
 * A placeable item of type 3 that, once its placement move completes, sends InitData by name to
 * each of its direct children.
 */
using UnityEngine;

public class LR_Dessert : LR_TeaMove {
    public override void MoveStart() {
        type = 3;
    }

    public override void PlaceMoveComplete() {
        if (transform.childCount > 0) {
            for (int i = 0; i < transform.childCount; i++) {
                Transform T = transform.GetChild(i);
                T.SendMessage("InitData");
            }
        }
    }
}
