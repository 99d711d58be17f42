/*
 * Adds nothing to LR_EatObject; it only gives juice items their own component type.
 */
using UnityEngine;

public class LR_Juice : LR_EatObject {
}
