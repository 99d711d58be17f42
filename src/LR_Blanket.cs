/*
 * Slides this singleton across with iTween. Show moves it to the right edge of the main
 * orthographic camera; hide moves it to x = 10 and destroys it after one second.
 */
using UnityEngine;

public class LR_Blanket : Singleton<LR_Blanket>
{
	public void ShowBlanketCurrent()
	{
		Vector3 T = transform.position;
		
		T.x = Camera.main.orthographicSize * Camera.main.aspect;
		
		iTween.MoveTo(gameObject,T,1.0f);
	}
	
	public void HideBlanketCurrent()
	{
		Vector3 T = transform.position;

		T.x = 10;
		
		iTween.MoveTo(gameObject, T,1.0f);

		Destroy(gameObject,1);
	}
}
