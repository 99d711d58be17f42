/*
 * Awake stores the newest awakened instance in Single, one per T; a later instance replaces it,
 * and nothing here clears it when the instance is destroyed.
 */
using UnityEngine;

public class Singleton<T> : SCGameBase where T : SCGameBase
{
	public static T Single;

	void Awake()
	{
		Single = this as T;
	}
}
