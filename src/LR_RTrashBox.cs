/*
 * Hand prefab component that holds the trash box, which LR_DirectRoom detaches through
 * getTrashBox.
 */
using UnityEngine;

public class LR_RTrashBox : SCGameBase
{
	public GameObject box;

	public void ProcessHandleLater()
	{

	}
	
	public GameObject getTrashBox()
	{
		return box;
	}
}
