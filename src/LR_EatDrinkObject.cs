/*
 * Adds nothing to LR_EatObject; it only gives the item its own component type.
 */
using UnityEngine;

public class LR_EatDrinkObject : LR_EatObject {

}
