/*
 * A movable pot of type 1 that, once placed, adds an LR_PotState initialised from this component
 * and then removes this component.
 */
using UnityEngine;

public class LR_Pot : LR_TeaMove {
    public enum TYPE { 
            Juice,
            Coffee
    }
    public TYPE mTYPE;

    public override void MoveStart() {
         type = 1;
    }

    public override void PlaceMoveComplete() {
        Debug.Log("PlaceMoveComplete "+mTYPE.ToString());
        LR_PotState P = gameObject.AddComponent<LR_PotState>();
        P.InitScriptData(this);
        Destroy(this);
    }
}
