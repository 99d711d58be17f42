/*
 * Asks LR_DirectSofa to show the current man clip, then destroys this animation object.
 */
using UnityEngine;

public class LR_PaoPaoAnim : MonoBehaviour {


    public void OnAnimComplete() {
        Singleton<LR_DirectSofa>.Single.OnClickManState();
        Destroy(gameObject);
    }
}
