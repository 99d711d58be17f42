/*
 * A filler that offers eat types 3 and 4 and, once its placement move finishes, shows the optional
 * zhezao object.
 */
using UnityEngine;

public class LR_Cup : LR_Fillter {

    public GameObject zhezao;
    public override void MoveStart() {
        setEatType(new int[] { 3, 4 });
        type = 2;
    }
    public override bool IsFillerObject() {
        return true;
    }

    public override void PlaceMoveComplete() {
        base.PlaceMoveComplete();
        if (zhezao != null) {
            zhezao.SetActive(true);
        }
    }
}
