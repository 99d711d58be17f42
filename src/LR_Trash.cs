/*
 * A trash piece dragged by touch. Pressing it stops its physics and enlarges it. Releasing it over
 * LR_TrashBox starts the bin animation and removes its rigidbody and this script. A release
 * elsewhere restores its scale, depth and solid collision. The drop of the last piece under the
 * parent tells LR_DirectSofa to reveal the pillows.
 */
using UnityEngine;

public class LR_Trash : SCTouchBase2D {

    float source_depth;
	void Start () {
        source_depth = transform.position.z;
    }

    public override void OnUpdate() {
    }
    public override bool OnTouchDown(Vector3 T) {
        // Sleeping the body and switching to trigger mode keep physics from pushing it while it
        // follows the finger.
        rigidbody2D.Sleep();
        collider2D.isTrigger = true;
        BecomesLarger();
        LR_Sound.Sound32();
        return true;
    }

    public override bool OnTouchMove(Vector3 T) {
        T.z = -2.0f;
        transform.position = T;
        return true;
    }

    public override bool OnTouchUp(Vector3 T) {
        if (Singleton<LR_TrashBox>.Single.HadHitTheBox(T)) {
            // Checked while this piece is still a child, so a child count of one means it is the
            // last piece.
            if (isLastTrash()) {
                Singleton<LR_DirectSofa>.Single.ReceiveHitoneTrash();
            }
            LR_AnimTrash.PlayTrashAnimation(this.gameObject, Singleton<LR_TrashBox>.Single.transform.position);
            collider2D.isTrigger = true;
            Destroy(this.rigidbody2D);
            Destroy(this);
            return true;
        }
        return false;
    }

    public override void OnTouchOver(Vector3 T) {
        BecomesNormal();
        Vector3 tt = transform.position;
        // The drag raised it to z -2, so the original depth is restored here.
        tt.z = source_depth;
        transform.position = tt;
        collider2D.isTrigger = false;
    }

    bool isLastTrash() {
        if (transform.parent != null) {
            return transform.parent.childCount <= 1;
        }
        return false;
    }

    void BecomesLarger() {
        transform.localScale = Vector3.one * 1.3f;
    }
    void BecomesNormal() {
        transform.localScale = Vector3.one;
    }
}
