/*
 * A draggable pot: InitScriptData copies the pot's type and remembers its rest position, a drag
 * moves it at z -1, and a release asks LR_DirectTea.IsJudgePot. When that returns false it slides
 * back. HandleIsAttached tilts it 30 degrees beside the filler and turns touch off until
 * HadAttached returns it and turns touch on.
 */
using UnityEngine;

public class LR_PotState : LR_TeaObject
{
	LR_Pot.TYPE mType;

	Vector3 restPosition;

	public void InitScriptData(LR_Pot pot)
	{
		mType = pot.mTYPE;
		type = pot.type;
		restPosition = transform.position;
		OpenTouchEvent();
	}

	public int getEatType()
	{
		// Juice gives 3 and anything else 4, the same numbers as the pour prefabs built in
		// TeaScene.
		return mType == LR_Pot.TYPE.Juice ? 3 : 4;
	}

	public override bool OnTouchDown(Vector3 T)
	{
		// Stops any return slide so the tween doesn't fight the drag.
		iTween.Stop(gameObject);
		LR_Sound.Sound20();
		return true;
	}

	public override bool OnTouchMove(Vector3 T)
	{
		// z -1 keeps the dragged pot nearer the camera than the scene objects.
		T.z = -1;
		transform.position = T;
		return true;
	}

	public override bool OnTouchUp(Vector3 T)
	{
		return Singleton<LR_DirectTea>.Single.IsJudgePot(this, T);
	}

	public override void OnTouchOver(Vector3 T)
	{
		BackToRest();
	}

	public void HandleIsAttached(Transform filler)
	{
		CloseTouchEvent();
		transform.position = filler.position + new Vector3(-0.6f, 1.2f, -1.0f);
		transform.localEulerAngles = new Vector3(0, 0, 30);
	}

	void HadAttached()
	{
		BackToRest();
		OpenTouchEvent();
	}

	void BackToRest()
	{
		transform.localEulerAngles = Vector3.zero;
		iTween.MoveTo(gameObject, restPosition, 0.4f);
	}
}
