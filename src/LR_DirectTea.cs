/*
 * Runs the tea scene. After two seconds RandomShowOnce spawns a random not-yet-used entry of
 * tenMoveObject. When none are left, PlaceMoveComplete is called on every LR_TeaMove and the
 * fillers are collected. Update then drives a prompt state machine at most every three seconds:
 * state 0 prompts the cups, 1 waits until every cup holds something, 2 prompts the remaining
 * fillers, 3 waits until every filler is filled, and 4 keeps re-prompting any empty filler. Drops
 * from LR_Cookie and LR_PotState are matched here against prompted fillers, and
 * GameEatCookieComleteLevel ends the level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LR_DirectTea : Singleton<LR_DirectTea> {

    public GameObject background;
    public GameObject[] tenMoveObject;

    List<GameObject> listMoveObject = new List<GameObject>();
    List<LR_TeaObject> promptScript = new List<LR_TeaObject>();
    List<LR_TeaObject> promptScriptFirst = new List<LR_TeaObject>();

	void Start () {
        LR_Sound.Sound59(gameObject);
        BackgroundAdaterScreen();
        // The coroutine waits two seconds before its first step, so the list filled below is ready
        // before it is read.
        StartCoroutine("BeginToGameRun");
        listMoveObject.Clear();
        foreach (GameObject game in tenMoveObject) {
            listMoveObject.Add(game);
        }
	}

    bool isEatStage;
    float eattime;
    void Update() {
        if (isEatStage) {
            if (!IsGameComplete()) {
                OnHandleEatStage();
            }
        }
    }

    void BackgroundAdaterScreen() {
        if (background != null) {
            // Scales the background by half the visible width divided by 5.12; for example,
            // orthographicSize 5 and aspect 1.5 give 7.5 / 5.12 ≈ 1.46.
            background.transform.localScale = Vector3.one *
                (Camera.main.orthographicSize * Camera.main.aspect) / 5.12f;
        }
    }

    IEnumerator BeginToGameRun() {
        yield return new WaitForSeconds(2.0f);
        RandomShowOnce();
        yield return 0;
    }

    protected void RandomShowOnce() {
        int howCanRandom = listMoveObject.Count;
        // With nothing left to spawn, the placement phase ends.
        if (howCanRandom <= 0) {
            StartCoroutine("CompletePlacePosition");
            return;
        }

        int ret = Random.Range(0, howCanRandom);
        GameObject now = listMoveObject[ret];
        listMoveObject.RemoveAt(ret);
        GameObject game = Instantiate(now) as GameObject;
        game.transform.parent = transform;
    }

    IEnumerator CompletePlacePosition() {
        OtherEffect.getSingle.PlayScreenEffect();
        yield return new WaitForSeconds(2.0f);
        // Only items whose IsFillerObject returns true join both lists: promptScript is kept for
        // matching, and promptScriptFirst is used up by the first prompt rounds.
        LR_TeaMove[] items = GameObject.FindObjectsOfType<LR_TeaMove>();
        if (items != null) {
            foreach (LR_TeaMove item in items) {
                item.PlaceMoveComplete();
                if (item.IsFillerObject()) {
                    promptScript.Add(item);
                    promptScriptFirst.Add(item);
                }
            }
        }
        SetEatStage();
        yield return 0;
    }

    void SetEatStage() {
        isEatStage = true;
        setEnumEatState(0);
    }

    #region   Eat Enum Stage
    int Enum_Eat_State;
    public void setEnumEatState(int t) {
        Enum_Eat_State = t;
    }

    public int getEnumEatState() {
        return Enum_Eat_State;
    }

    /// <summary>
    /// Called after a pour; in state 1 it advances to 2 only when every cup in promptScript holds
    /// an eat object.
    /// </summary>
    public void FirstDrinkAnim() {
        if (getEnumEatState() == 1) {
            bool complete = true;
            foreach (LR_TeaObject T in promptScript) {
                if ((T is LR_Cup) && ((LR_Cup)T).AlreadyEatObject() == false) {
                    complete = false;
                    break;
                }
            }
            if (complete) {
                setEnumEatState(2);
            }
        }
    }

    /// <summary>
    /// Called after a cookie attaches; in state 3 it advances to 4 only when every filler in
    /// promptScript holds an eat object.
    /// </summary>
    public void FirstDessertPut() {
        if (getEnumEatState() == 3) {
            bool complete = true;
            foreach (LR_TeaObject T in promptScript) {
                if (((LR_Fillter)T).AlreadyEatObject() == false) {
                    complete = false;
                    break;
                }
            }
            if (complete) {
                setEnumEatState(4);
            }
        }
    }
    #endregion 
    void OnHandleEatStage() {
        // Prompting is limited to one pass per three seconds. Because eattime starts at zero and
        // at least four seconds of coroutine waits have already passed, the first pass runs as
        // soon as the eat stage begins.
        if (Time.time - eattime > 3.0f) {
            eattime = Time.time;
            OnHandleEatStageProcess();
        }
    }
    void OnHandleEatStageProcess() {
        switch (Enum_Eat_State) {
            case 0:
                // Removal waits until after the scan so that indexes in the for loop don't shift.
                List<LR_TeaObject> set = new List<LR_TeaObject>();
                for (int i = 0; i < promptScriptFirst.Count; i++) {
                    LR_TeaObject T = promptScriptFirst[i];
                    if (T is LR_Cup) {
                        NotifiToPromptFirst(T);
                        set.Add(T);
                    }
                }
                foreach (LR_TeaObject T in set) {
                    promptScriptFirst.Remove(T);
                }
                // States 1 and 3 have no case here; FirstDrinkAnim and FirstDessertPut advance
                // them.
                setEnumEatState(1);
                break;
            case 2:
                foreach (LR_TeaObject T in promptScriptFirst) {
                    NotifiToPromptFirst(T);
                }
                promptScriptFirst.Clear();
                setEnumEatState(3);                
                break;
            case 4:
                // Prompts at most one unfilled filler per pass, the first in list order.
                foreach (LR_TeaObject T in promptScript) {
                    if (NotifiToPromptFirst(T)) {
                        break;
                    }
                }
                break;
        }
    }

    float notifitime;

    /// <summary>
    /// Returns true only when a prompt is created. The filler is skipped if it already has a prompt
    /// or eat object, or if getRandomEatObjectType gives 0. The chosen type is stored on the filler
    /// and the matching prompt is instantiated; for example, type 3 loads Filling03.
    /// </summary>
    bool NotifiToPromptFirst(LR_TeaObject T) {
        LR_Fillter filler = T as LR_Fillter;
        if (filler == null) {
            return false;
        }
        if (filler.AlreadyFilling()) {
            return false;
        }
        int ret = filler.getRandomEatObjectType();
        if (ret <= 0) {
            return false;
        }
        filler.setTempObjectType(ret);
        GameObject game = SCGameBase.getInstance("Filling0" + ret);
        filler.setPrompt(game.GetComponent<LR_Prompt>());
        // Limits the prompt sound so that several prompts within 0.2 s play it once.
        if (Time.time - notifitime > 0.2f) {
            LR_Sound.Sound14();
            notifitime = Time.time;
        }
        return true;
    }

    /// <summary>
    /// A cookie attaches only to a prompted filler whose pending type equals its mEatType and whose
    /// collider contains the drop point; the first such filler in list order wins.
    /// </summary>
    public bool IsJudgeCookie(LR_Cookie e,Vector3 T) {
        foreach (LR_TeaObject item in promptScript) {
            LR_Fillter F = item as LR_Fillter;
            if (F != null && F.AlreadyPrompt()) {
                if (F.getTempObjectType() == e.mEatType) {
                    if (F.collider2D.OverlapPoint(T)) {
                        e.HandleIsAttached();
                        F.setEatObject(e);
                        FirstDessertPut();
                        return true;
                    }
                }
            }
        }
        return false;

    }

    public bool IsJudgePot(LR_PotState e, Vector3 T) {
        // No pours are accepted after the level ends.
        if (IsGameComplete()) {
            return false;
        }
        foreach (LR_TeaObject item in promptScript) {
            LR_Fillter F = item as LR_Fillter;
            if (F != null && F.AlreadyPrompt()) {
                if (F.getTempObjectType() == e.getEatType() &&
                    F.collider2D.OverlapPoint(T)) {

                    e.HandleIsAttached(F.transform);
                    GameObject pourAnim = null;
                    GameObject liquid = null;
                    if (e.getEatType() == 3) {//饮料
                        pourAnim = Singleton<LR_TeaData>.Single.getPourJuice();
                    } else {
                        pourAnim = Singleton<LR_TeaData>.Single.getPourCoffee();
                    }
                    pourAnim.transform.parent = F.transform;
                    for (int i = 0; i < pourAnim.transform.childCount; i++) {
                        // The child named juice00 of the pour animation becomes the filler's eat
                        // object, while the animation itself is parented under the filler.
                        if (pourAnim.transform.GetChild(i).name == "juice00") {
                            liquid = pourAnim.transform.GetChild(i).gameObject;
                            break;
                        }
                    }
                    F.keepPotObject(e);
                    F.keepEatObject(liquid.GetComponent<LR_EatObject>());
                    F.keepAnimObject(pourAnim);
                    return true;
                }
            }
        }
        return false;
    }

    bool game_complete;
    public bool IsGameComplete() {
        return game_complete;
    }

    public void GameEatCookieComleteLevel() {
        // Guarded so that repeated calls end the level only once.
        if (game_complete) {
            return;
        }
        // Leftover prompts are removed by tag before the completion effect plays.
        GameObject[] prompts = GameObject.FindGameObjectsWithTag("prompt");
        if (prompts != null) {
            foreach (GameObject prompt in prompts) {
                Destroy(prompt);
            }
        }
        game_complete = true;
        Debug.Log("GameEatCookieComleteLevel");
        StartCoroutine("HandleGameLaterEatComplete");
    }

    IEnumerator HandleGameLaterEatComplete() {

        OtherEffect.getSingle.PlayScreenEffect();
        yield return new WaitForSeconds(2.0f);
        GameObject btn = SCGameBase.GetGame("backbutton");
        if (btn != null) {
            btn.SendMessage("ReceiveInflateWarn");
        }
        yield return 0;
    }
}
