/*
 * A bubble button that, when the sofa director's three-second window allows it, spawns the pop
 * animation in its place and sets the man state.
 */
using UnityEngine;

public class LR_PaoPaoMan : SCTouchButton2D {



    void Start () {
	}

    public override void OnClick() {
        if (!Singleton<LR_DirectSofa>.Single.getCurrentManUsed()) {
            return;
        }
        GameObject game = SCGameBase.getInstance("live_paopao_anim");

        game.transform.position = transform.position;
        game.transform.parent = transform.parent;

        // The twelfth character of the object name, read as a digit, minus one; for example, '2'
        // gives state 1.
        Singleton<LR_DirectSofa>.Single.setCurrentManState(
            (this.gameObject.name[11] - '0') - 1);

        Destroy(gameObject);
        LR_Sound.Sound28();
    }
}
