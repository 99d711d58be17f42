/*
 * Drives the room's chain of steps. It brings in a hand that leaves the trash box behind. After
 * the trash is done, it prompts the TV button, removes the box and then checks every second until
 * the TV and the drawer are both off. At that point it shows the swab and enables painting on
 * LR_Wuzi. The later steps, cleaning and then the blanket, each start a delayed coroutine: the
 * blanket slides in, then a screen effect plays and the back button receives ReceiveInflateWarn.
 */
using UnityEngine;
using System.Collections;

public class LR_DirectRoom : Singleton<LR_DirectRoom>
{
	public GameObject handbox;

	public LR_TV tvshow;

	public LR_TV drawershow;

	public LR_Swab swabScriptObject;
	
	bool iscompletetrash;
	
	/// <summary>
	/// While true, Update calls ShowSwabber about once a second until its conditions are met.
	/// </summary>
	bool isscanningSwab;

	float swabtime;

	GameObject trashbox;

	void Start()
	{
		LR_Sound.Sound61(gameObject);

		StartCoroutine("BeginToGame");
	}

	void Update()
	{
		if(isscanningSwab)
		{
			if(Time.time - swabtime > 1)
			{
				swabtime = Time.time;
				ShowSwabber();
			}
		}
	}

	IEnumerator BeginToGame()
	{
		yield return new WaitForSeconds(2);
		
		GameObject g = Instantiate(handbox) as GameObject;
		
		g.transform.parent = transform;

		// The start position is saved so the hand can tween back out afterwards.
		Vector3 src = g.transform.position;

		float t = Camera.main.aspect * Camera.main.orthographicSize;

		// Moves the hand to 0.7 units inside the right screen edge.
		iTween.MoveTo(g,new Vector3(t - 0.7f,0,0),0.9f);

		yield return new WaitForSeconds(.5f);

		LR_Sound.Sound48();

		yield return new WaitForSeconds(.5f);

		LR_RTrashBox pbox = g.GetComponent<LR_RTrashBox>();
		
		GameObject box = pbox.getTrashBox();
		
		// The box is reparented to the room before the hand is destroyed after one second, so the
		// box stays behind.
		box.transform.parent = transform;
		
		trashbox = box;

		iTween.MoveTo(g,src,0.6f);

		Destroy(g,1);
	}

	public void CompleteTrashTarget()
	{
		iscompletetrash = true;

		StartCoroutine("CompleteTrashTargetProcess");
	}
	
	IEnumerator CompleteTrashTargetProcess()
	{
		yield return new WaitForSeconds(0.5f);

		GameObject g = SCGameBase.GetGame("tvbutton");
		
		if(g != null)
		{
			g.SendMessage("PromptClickRemind");
		}

		yield return new WaitForSeconds(.5f);

		// Slides the trash box off to x = 10 and destroys it once the one-second tween has
		// finished.
		iTween.MoveTo(trashbox,new Vector3(10,0,-1),0.8f);

		Destroy(trashbox,1);

		yield return new WaitForSeconds(1);

		isscanningSwab = true;
	}

	public bool IsCompleteTrash()
	{
		return iscompletetrash;
	}

	public void ShowSwabber()
	{
		// getIsComplete is true when the TV is off, so the swab appears only after the trash is
		// cleared and both the TV and the drawer are switched off.
		if(iscompletetrash && 
		   tvshow.getIsComplete() && 
		   drawershow.getIsComplete()
		   )
		{
			swabScriptObject.BeginToShow();
			Singleton<LR_Wuzi>.Single.setWuziUsed();
			isscanningSwab = false;
		}
	}

	public void CompleteCleanMode()
	{
		StartCoroutine("CompleteCleanModeProcess");
	}
	
	IEnumerator CompleteCleanModeProcess()
	{
		yield return new WaitForSeconds(2f);

		Singleton<LR_Blanket>.Single.ShowBlanketCurrent();
	}

	public void CompleteBlanketPass()
	{
		StartCoroutine("CompleteBlanketPassProcess");
	}
	
	IEnumerator CompleteBlanketPassProcess()
	{
		yield return new WaitForSeconds(2f);

		OtherEffect.getSingle.PlayScreenEffect();

		yield return new WaitForSeconds(2f);
		
		GameObject btn = SCGameBase.GetGame("backbutton");
		
		if(btn != null)
		{
			btn.SendMessage("ReceiveInflateWarn");
		}
	}
}
