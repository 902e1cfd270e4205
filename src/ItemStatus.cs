/*
 * Sets an item's state as explicit int values: none, belonging, used.
 */
using UnityEngine;

public enum ItemStatus
{
    None      = 0,
    Belonging = 1,
    Used      = 2
}
