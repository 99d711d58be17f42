/*
 * A lazily made singleton on an object that survives scene loads. It shows an effect by copying
 * the prefab of that name, moving the copy into place and destroying it after effectTime; if the
 * prefab is missing, nothing happens.
 */
using UnityEngine;

public class OtherEffect : MonoBehaviour
{
	const float effectTime = 1.0f;

	private static OtherEffect _single = null;
	public static OtherEffect getSingle
	{
		get
		{
			if(_single == null)
			{
				GameObject singleobj = new GameObject("OtherEffect");
				DontDestroyOnLoad(singleobj);
				_single = singleobj.AddComponent<OtherEffect>();
			}
			return _single;
		}
	}

	public void PlayScreenEffect()
	{
		Vector3 p = Camera.main.transform.position;
		// The screen effect takes the camera's x and y, at z -5.
		p.z = -5;
		PlayEffect("screen_effect", p);
	}

	public void PlayStarEffect(Vector3 p)
	{
		// The star appears 0.1 nearer the camera than the point given.
		p.z -= 0.1f;
		PlayEffect("star_effect", p);
	}

	void PlayEffect(string name, Vector3 p)
	{
		GameObject effect = SCGameBase.getInstance(name);
		if(effect == null)
		{
			return;
		}
		effect.transform.position = p;
		Destroy(effect, effectTime);
	}
}
