/*
 * Common base for the game scripts: a cached SpriteRenderer, lookup by tag, prefab copies by
 * resource name, and a virtual OnDestroyScript hook called from Unity's OnDestroy.
 */
using UnityEngine;

public class SCGameBase : MonoBehaviour
{
	SpriteRenderer _sprender;

	public SpriteRenderer sprender
	{
		get
		{
			// Cached on first use; with no renderer the lookup is repeated on every call.
			if(_sprender == null)
			{
				_sprender = GetComponent<SpriteRenderer>();
			}
			return _sprender;
		}
	}

	public static GameObject GetGame(string tag)
	{
		return GameObject.FindWithTag(tag);
	}

	public static GameObject getInstance(string name)
	{
		Object prefab = Resources.Load(name);
		if(prefab == null)
		{
			return null;
		}
		// Null when the resource is missing or is not a GameObject.
		return Instantiate(prefab) as GameObject;
	}

	public virtual void OnDestroyScript()
	{

	}

	void OnDestroy()
	{
		OnDestroyScript();
	}
}
