/*
 * Drives the sofa scene in a fixed sequence. After a delay it shows the trash. Once the last trash
 * is binned, it shows every pillow slot and spawns cushions one at a time, and each next cushion
 * appears only after the previous hit has tweened into place. When all pillows are done it pops up
 * the man_state bubbles; each bubble leads to OnClickManState, which plays the matching clip.
 * After as many clips as there are bubbles, the back button is sent ReceiveInflateWarn.
 * pillowcount is the shared index into the pillow, pillowshadow and pillowpass arrays.
 */
using UnityEngine;
using System.Collections;

public class LR_DirectSofa : Singleton<LR_DirectSofa> {
    public GameObject mTrash;
    public GameObject[] pillow;
    public GameObject[] pillowshadow;
    public GameObject[] pillowpass;
    public GameObject[] man_state;

    /// <summary>
    /// Incremented before each use, so the first cushion uses index 0.
    /// </summary>
    int pillowcount = -1;
    int howmanypillow;
    int current_manstate = -1;
    int count_manstate;
    int howmany_manstate;

    /// <summary>
    /// current_manstate indexes this array, so it must be 0, 1 or 2.
    /// </summary>
    string[] anim_string = new string[] { "kid_lookbook1_anim", "kid_lookbook2_anim", "kid_sleep_anim" };
    float current_man_time;

    GameObject game_manobject;
	void Start () {
        LR_Sound.Sound60(gameObject);
        Invoke("BeginTrash", 1.5f);
    }

    public override void OnDestroyScript() {
        SCSound.Single.Stop(1);
    }

    void BeginTrash() {
        mTrash.SetActive(true);
        Invoke("BeginTrashHitMusic", 1.0f);
    }

    void BeginTrashHitMusic() {
        LR_Sound.Sound24();
    }

    public void ReceiveHitoneTrash() {
        // Waits one second before revealing the pillows.
        Invoke("ReceiveCompleteTrash", 1.0f);
    }

    public void ReceiveCompleteTrash() {
        foreach (GameObject pillo in pillow) {
            pillo.SetActive(true);

        }
        howmanypillow = pillow.Length;

        MoveOneCushion();
    }

    void MoveOneCushion() {
        pillowcount++;
        // Past the last pillow, moves on to the bubbles instead of spawning another cushion.
        if (pillowcount >= howmanypillow) {
            OnCompletePillow();
            return;
        }

        GameObject game = Instantiate(pillowpass[pillowcount]) as GameObject;
        game.transform.parent = transform;
    }


    public void ShowPillowShadow() {
        pillowshadow[pillowcount].SetActive(true);
    }

    public void HidePillowShadow() {
        pillowshadow[pillowcount].SetActive(false);
    }

    public bool JudgeHitPillow(Vector3 T) {

        GameObject pillowObject = pillow[pillowcount];
        // A hit shows the pillow sprite, jumps it to the drop point at 1.3 scale and tweens it
        // back to its slot. The tween's completion callback then advances to the next cushion.
        if (pillowObject.collider2D.OverlapPoint(T)) {
            pillowObject.GetComponent<SpriteRenderer>().enabled = true;
            Vector3 src = pillowObject.transform.position;
            pillowObject.transform.position = T;
            pillowObject.transform.localScale = new Vector3(1.3f, 1.3f, 1.0f);
            iTween.MoveTo(pillowObject, iTween.Hash("position", src, "time", 0.5f,
                                                  "oncomplete", "HitPillowOncComplete",
                                                  "oncompletetarget", gameObject));
            iTween.ScaleTo(pillowObject, Vector3.one, 0.4f);
            return true;
        }
        return false;

    }


    void HitPillowOncComplete() {
        // Disables the finished slot's collider and removes its shadow before spawning the next
        // cushion.
        pillow[pillowcount].collider2D.enabled = false;
        Destroy(pillowshadow[pillowcount]);
        MoveOneCushion();
    }
	// Update is called once per frame
	void Update () {
	}
    public bool getCurrentManUsed() {
        // Allows one bubble use per three seconds, and an accepted use restarts the window.
        // Example: with a use at 10.0 s, a tap at 12 s is refused and one at 13.5 s is accepted.
        if (Time.time - current_man_time > 3.0f) {
            current_man_time = Time.time;
            return true;
        }
        return false;
    }
    public void setCurrentManState(int x) {
        current_manstate = x;
        current_man_time = Time.time;
    }

    void OnCompletePillow() {
        howmany_manstate = man_state.Length;
        ShowPaoPaoManState();
    }

    void ShowPaoPaoManState() {
        // Only three layout offsets exist, so at most three man_state entries can be placed; each
        // entry is shifted right by the screen's right-edge X.
        Vector3[] pos = { new Vector3(-3.0f, 3.0f, -1.0f), new Vector3(-1.3f, 1.8f, -1.0f), new Vector3(-0.8f, 0f, -1.0f) };
        float rightX = Camera.main.aspect * Camera.main.orthographicSize;
        for (int i = 0; i < howmany_manstate; i++) {
            GameObject game = Instantiate(man_state[i]) as GameObject;
            game.transform.parent = transform;
            Vector3 src = pos[i];
            src.x += rightX;
            game.transform.position = src;
            game.transform.localScale = new Vector3(0.0f, 0.0f, 1.0f);
            // Bubbles grow from zero scale with delays of 0 s, 0.5 s and 1 s, and a sound is
            // scheduled for each delay.
            iTween.ScaleTo(game, iTween.Hash("scale", Vector3.one, "time", 1, "easetype", iTween.EaseType.easeOutBack,
                                             "delay", i * 0.5f));
            Invoke("ShowPaoPaoMusicEffect", i * 0.5f);
        }
    }

    void ShowPaoPaoMusicEffect() {
        LR_Sound.Sound27();
    }
    public void OnClickManState() {
        // Only one clip is kept at a time; the previous one is destroyed first.
        if (game_manobject != null) {
            Destroy(game_manobject);
            game_manobject = null;
        }

        GameObject game = SCGameBase.getInstance(anim_string[current_manstate]);
        if (current_manstate == 0) {
            game.transform.position = new Vector3(0.61f, 0.61f, -1.0f);
            LR_Sound.Sound29();
        } else if (current_manstate == 1) {
            game.transform.position = new Vector3(0.52f, 0.52f, -1.0f);
            LR_Sound.Sound30();
        }
        else{
            game.transform.position = new Vector3(0.61f, 0.31f, -1.0f);
            LR_Sound.Sound31();
        }
        game.transform.parent = transform;
        game_manobject = game;

        // Counts clips shown. WaitForNextMan checks three seconds after each clip and ends the
        // level once the count reaches the number of bubbles.
        count_manstate++;
        StartCoroutine("WaitForNextMan");
    }

    IEnumerator WaitForNextMan() {
        yield return new WaitForSeconds(3.0f);

        if (count_manstate >= howmany_manstate) {
            EndTheGameMode();
        }
        yield return 0;
    }

    void EndTheGameMode() {
        GameObject btn = SCGameBase.GetGame("backbutton");
        if (btn != null) {
            btn.SendMessage("ReceiveInflateWarn");
        }
    }
}
