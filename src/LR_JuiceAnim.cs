/*
 * Plays the pour: the jucie liquid grows and rises over 0.7 s. It is then handed to the parent
 * filler, the filler's touch is restored, and this animation object is removed.
 */
using UnityEngine;

public class LR_JuiceAnim : LR_TeaObject {

    public GameObject jucie;
    Vector3 fromScale = new Vector3(0.79f, 0.79f, 1.0f);
    Vector3 toScale = new Vector3(1.1f, 1.1f, 1.0f);
    Vector3 fromPosition = new Vector3(-0.02f, 0.0f, 0.0f);
    Vector3 toPosition = new Vector3(-0.02f, 0.2f, 0.0f);

    void Start () {
        jucie.transform.localScale = fromScale;
        iTween.ScaleTo(jucie, iTween.Hash("scale", toScale, "time", 0.7f,
                                          "oncomplete", "oncompleteFunction",
                                          "oncompletetarget", gameObject));


        jucie.transform.localPosition = fromPosition;
        // MoveTo with a position hash works in world space here, so the target adds the offset to
        // this object's world position.
        iTween.MoveTo(jucie, iTween.Hash("position", transform.position + toPosition,
                                         "time", 0.7f
                                         ));

	}

    void oncompleteFunction() {
        GameObject filler = transform.parent.gameObject;
        jucie.transform.parent = filler.transform;
        filler.SendMessage("RR");//玩具重新开启
        Destroy(gameObject);

        // Reports the finished drink so the director can leave state 1 once all cups are filled.
        Singleton<LR_DirectTea>.Single.FirstDrinkAnim();
    }

}
