/*
 * Singleton that links the swab to FogMapScript. It hides its own sprite and shows the fog quad
 * when used, passes swab positions on to updateDrawPoint, and reports the painted fraction, which
 * is 0 when no script is assigned.
 */
using UnityEngine;

public class LR_Wuzi : Singleton<LR_Wuzi>
{
	public FogMapScript drawScript;

	void Start()
	{
		
	}

	public void setDestroy()
	{
		Destroy(gameObject);
	}

	public void setWuziUsed()
	{
		if(sprender != null)
		{
			sprender.enabled = false;
		}
		if(drawScript != null)
		{
			drawScript.setGameRun();
		}
	}

	public void setPoint(Vector3 T)
	{
		if(drawScript != null)
		{
			drawScript.updateDrawPoint(T);
		}
	}

	public float getProcess()
	{
		if(drawScript != null)
		{
			return drawScript.Retention();
		}

		return 0.0f;
	}
}
