/*
 * A placed container that, after placement, takes prompts and eat objects from LR_DirectTea and
 * passes taps on to its eat object. A prompt marks it as waiting for one eat type chosen from
 * can_eat. setEatObject or keepAnimObject then replaces the prompt, and AlreadyFilling reports
 * either a prompt or an eat object. Before placement completes, touches go to the base drag
 * behaviour.
 */
using UnityEngine;
using System.Collections.Generic;

public class LR_Fillter : LR_TeaMove {

    LR_Prompt mPrompt;
    LR_EatObject mEatObject;
    int[] can_eat;
    /// <summary>
    /// Pending eat type from the last prompt; -1 until one is set.
    /// </summary>
    int eat_temp_type = -1;

    LR_TeaObject mKeepPotObject;
    bool isPlaceStage = true;
    protected void setEatType(int[] t) {
        can_eat = t;
    }

    public void setPrompt(LR_Prompt p) {
        mPrompt = p;
        p.transform.parent = transform;
        p.transform.localPosition = new Vector3(0, 0, -0.5f);
    }

    public void setEatObject(LR_EatObject e) {
        mEatObject = e;
        if (mPrompt != null) {
            Destroy(mPrompt.gameObject);
        }
        mPrompt = null;
        e.transform.parent = transform;
        e.gameObject.tag = "eatcookie";
        e.transform.localPosition = new Vector3(0, 0, -0.1f);
    }

    /// <summary>
    /// Sent by name from LR_JuiceAnim when the pour ends; it re-enables the touch closed by
    /// keepEatObject and sends HadAttached to the kept pot.
    /// </summary>
    protected void RR() {//恢复点击
        OpenTouchEvent();
        if (mKeepPotObject != null) {
            mKeepPotObject.SendMessage("HadAttached");
        }
    }

    public void keepEatObject(LR_EatObject e) {
        CloseTouchEvent();
        mEatObject = e;
    }

    public void keepPotObject(LR_TeaObject e) {
        mKeepPotObject = e;
    }

    public void keepAnimObject(GameObject e) {
        if (mPrompt != null) {
            Destroy(mPrompt.gameObject);
        }
        mPrompt = null;
        e.transform.parent = transform;
        e.transform.localPosition = new Vector3(0, 0.0f, -0.1f);
    }

    public bool AlreadyFilling() {
        return mPrompt != null || mEatObject != null;
    }

    public bool AlreadyPrompt() {
        return mPrompt != null;
    }

    public bool AlreadyEatObject() {
        return mEatObject != null;
    }

    /// <summary>
    /// Types 1 and 2 count only while a dessert or cookie object exists; any other type always
    /// counts. Returns a random allowed type, or 0 when none is allowed. For example, can_eat {1,
    /// 2} with no dessert left always returns 2 while a cookie remains.
    /// </summary>
    public int getRandomEatObjectType() {
        List<int> able = new List<int>();
        foreach (int T in can_eat) {
            if (T == 1) {//dessert
                if (SCGameBase.GetGame("dessert") != null) {

                    able.Add(T);
                }
            } else if (T == 2) {
                if (SCGameBase.GetGame("cookie") != null) {
                    able.Add(T);
                }
            } else {
                able.Add(T);
            }
        }
        if (able.Count > 0) {
            return able[Random.Range(0, able.Count)];
        }
        return 0;
    }

    public void setTempObjectType(int t) {
        eat_temp_type = t;
    }

    public int getTempObjectType() {
        return eat_temp_type;
    }

    public override bool OnTouchDown(Vector3 T) {
        if (isPlaceStage) {
            return base.OnTouchDown(T);
        }

        // After placement, each tap is one EatOnce on the held object, and the method returns
        // false either way.
        if (mEatObject != null) {
            mEatObject.EatOnce();
        }

        return false;
    }

    public override void PlaceMoveComplete() {
        OpenTouchEvent();
        isPlaceStage = false;
    } 
}
