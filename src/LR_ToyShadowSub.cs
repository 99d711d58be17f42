/*
 * A slot's toy type; -1 means filled or unassigned.
 */
using UnityEngine;

public class LR_ToyShadowSub : SCGameBase {
	
	public int type=-1;
	
}
