/*
 * An SCGameBase with nothing added, placed on the Filling prompt prefabs.
 */
using UnityEngine;

public class LR_Prompt : SCGameBase
{

}
