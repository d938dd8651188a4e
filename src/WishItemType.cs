/*
 * Wish items from Food to Silver, numbered 1 to 4.
 */
using UnityEngine;

public enum WishItemType
{
    Food = 1,
    Wood,
    Iron,
    Silver,
}
