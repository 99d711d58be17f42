/*
 * Lets a dessert piece be dragged at a fixed depth and dropped onto a matching filler through
 * LR_DirectTea; if the drop does not attach, it tweens back to the position recorded by InitData.
 */
using UnityEngine;

public class LR_Cookie : LR_EatObject {

    Vector3 sourcePosition;
    void InitData() {
        sourcePosition = transform.position;
        OpenTouchEvent();
    }

    public override bool OnTouchDown(Vector3 T) {
        // Stops any running return tween so it does not fight the drag.
        iTween.Stop(gameObject);
        return base.OnTouchDown(T);
    }

    public override bool OnTouchMove(Vector3 T) {
        T.z = -1.0f;
        transform.position = T;
        return base.OnTouchMove(T);
    }

    public override bool OnTouchUp(Vector3 T) {
        if (JudgeTouchInEffect(T)) {
            return true;
        }
        return false;
    }

    public override void OnTouchOver(Vector3 T) {
        iTween.MoveTo(gameObject, sourcePosition, 0.4f);
    }
    bool JudgeTouchInEffect(Vector3 T) {
        return Singleton<LR_DirectTea>.Single.IsJudgeCookie(this, T);
    }
	
    public void HandleIsAttached() {
        CloseTouchEvent();
    }
}
