/*
 * Enumerates five item kinds; declaration order gives values zero through four.
 */
using UnityEngine;


public enum ItemType
{
    WEAPON,
    RELIC,
    SKULL,
    EGG,
    NEST
}
