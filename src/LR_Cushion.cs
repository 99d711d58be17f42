/*
 * A cushion arrives sliding in on a holder object, is dragged by touch, and is checked against the
 * current pillow slot by LR_DirectSofa on release. On a hit the cushion is destroyed. The first
 * touch moves it off its holder and sends the holder away. Each touch shows the slot shadow, and
 * OnTouchOver hides it again.
 */
using UnityEngine;
using System.Collections;

public class LR_Cushion : SCTouchBase2D {

    float srcScaleX = 1.5f;
    bool firstClick = true;
	void Start () {
        transform.localScale = Vector3.one * srcScaleX;
        // Started by name: puts the holder off-screen to the right, slides it in and plays a sound
        // half way through the slide.
        StartCoroutine("WaitMoveOver");
    }

    public override bool OnTouchDown(Vector3 T) {
        if (isFirstClickDown()) {
            DetachFromHolder();
        }
        ShowPillowShadow();
        LR_Sound.Sound35();
        return true;
    }

    public override bool OnTouchMove(Vector3 T) {
        T.z = -1.0f;
        transform.position = T;
        return true;
    }

    public override bool OnTouchUp(Vector3 T) {
        T.z = transform.position.z;
        if (Singleton<LR_DirectSofa>.Single.JudgeHitPillow(T)) {
            Destroy(gameObject);
            LR_Sound.Sound26();
            return true;
        }

        return false;
    }

    public override void OnTouchOver(Vector3 T) {
        HidePillowShadow();
    }


    IEnumerator WaitMoveOver() {
        // Half the visible world width of the orthographic camera, used here as the right-edge X.
        float rightX = Camera.main.orthographicSize * Camera.main.aspect;
        GameObject parent = transform.parent.gameObject;
        parent.transform.position = new Vector3(10.0f, 0.0f, 0.0f);
        iTween.MoveTo(parent, new Vector3(rightX - 0.4f, 0, -1), 0.9f);
        yield return new WaitForSeconds(0.5f);
        LR_Sound.Sound34();
        yield return new WaitForSeconds(0.5f);
    }
    bool isFirstClickDown() {
        if (firstClick) {
            firstClick = false;
            return true;
        }
        return false;
    }

    void DetachFromHolder() {
        GameObject parent = transform.parent.gameObject;
        // Reparenting to the grandparent keeps the cushion where it is while its former holder
        // slides off and is destroyed one second later.
        transform.parent = parent.transform.parent;
        iTween.MoveTo(parent, new Vector3(10.0f, 0.0f, 0.0f), 1.0f);
        Destroy(parent, 1.0f);
    }
    void ShowPillowShadow() {
        Singleton<LR_DirectSofa>.Single.ShowPillowShadow();
    }
    void HidePillowShadow() {
        Singleton<LR_DirectSofa>.Single.HidePillowShadow();
    }
}
