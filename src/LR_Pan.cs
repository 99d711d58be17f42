/*
 * A filler of type 4 that offers eat types 1 and 2.
 */
using UnityEngine;

public class LR_Pan : LR_Fillter {
    public override void MoveStart() {
        setEatType(new int[] { 1, 2 });
        type = 4;
    }

    public override bool IsFillerObject() {
        return true;
    }
}
