/*
 * An item held by a filler that is used up over several taps, but only in eat state 4 of
 * LR_DirectTea. Each tap advances begineatTime. Types 1 and 2 switch to the next sprite from
 * LR_TeaData, and types 3 and 4 shrink through Drinking. The tap after eatTime destroys the item
 * and ends the level once no dessert, cookie or eatcookie object is found.
 */
using UnityEngine;

public class LR_EatObject : LR_TeaObject {
    public int mEatType;
    int begineatTime;
    int eatTime = 4;
    public void EatOnce() {
        if (Singleton<LR_DirectTea>.Single.getEnumEatState() != 4) {
            return;
        }
        begineatTime++;
        // With eatTime 4, taps 1 to 4 show stages and the fifth destroys the object.
        if (begineatTime > eatTime) {
            if (mEatType == 1 || mEatType == 2) {               
                    LR_Sound.Sound18();
                }
            // Destroy only takes effect at the end of the frame, so the tag is cleared at once,
            // before the completion check below.
            gameObject.tag = string.Empty;
            Destroy(gameObject);
            if (CheckEatCookieAndDessertAndPan()) {
                Singleton<LR_DirectTea>.Single.GameEatCookieComleteLevel();
            }
        } else if (mEatType == 1) {
            LR_Sound.Sound17();
            // The sprite index is begineatTime − 1, so the first tap shows sprite 0.
            sprender.sprite = Singleton<LR_TeaData>.Single.getDianXinSprite(begineatTime - 1);
        } else if (mEatType == 2) {
            LR_Sound.Sound17();
            sprender.sprite = Singleton<LR_TeaData>.Single.getCookieSprite(begineatTime - 1);
        } else if (mEatType == 3) {
            Drinking();
        } else if (mEatType == 4) {
            Drinking();
        }
    }

    protected void setEatTime(int t) {
        eatTime = t;
    }

    bool CheckEatCookieAndDessertAndPan() {
        if ((SCGameBase.GetGame("dessert") == null) &&
            (SCGameBase.GetGame("cookie") == null) &&
            SCGameBase.GetGame("eatcookie") == null
            ) {
            return true;
        }
        return false;
    }

    public virtual void Drinking() {
        Vector3 fromScale = new Vector3(0.79f, 0.79f, 1.0f);
        Vector3 fromPosition = new Vector3(-0.02f, 0.0f, -0.1f);
        if (begineatTime >= eatTime) {
            transform.localScale = fromScale;
            transform.localPosition = fromPosition;
        } else if(begineatTime < eatTime) {
            Vector3 toScale = new Vector3(1.1f, 1.1f, 1.0f);
            Vector3 toPosition = new Vector3(-0.02f, 0.2f, -0.1f);
            // Linear shrink from toScale and toPosition toward fromScale and fromPosition. With
            // eatTime 4, tap 2 gives times 0.5, scale 1.1 − 0.31 × 0.5 = 0.945 and y 0.1; at tap 4
            // the first branch snaps to the end values.
            float times = (begineatTime) * 1.0f / eatTime;
            transform.localPosition = toPosition - (toPosition - fromPosition) * times;
            transform.localScale = toScale - (toScale - fromScale) * times;
            LR_Sound.Sound16();
        }
    }
}
