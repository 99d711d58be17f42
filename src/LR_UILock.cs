/*
 * Switches between a locked and an unlocked view. At start it unlocks if LR_IAP already reports a
 * paying user. Otherwise MSGUnLockFunc unlocks after a purchase.
 */
using UnityEngine;

public class LR_UILock : Singleton<LR_UILock> {
	public GameObject unLock;
	public GameObject uiLock;
	// Use this for initialization
	void Start () {
		if(LR_IAP.IsPayUser()){
			UnLockFunc();
		}
	}
	void UnLockFunc(){
		if(unLock != null)unLock.SetActive(true);
		if(uiLock != null)uiLock.SetActive(false);
	}
	void LockFunc(){
		if(unLock != null)unLock.SetActive(false);
		if(uiLock != null)uiLock.SetActive(true);
	}
	public static void MSGUnLockFunc(){
		if(Single != null)Single.UnLockFunc();
	}
}
