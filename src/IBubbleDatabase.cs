/*
 * Declares a lookup from an integer bubble type to its prefab GameObject.
 */
using UnityEngine;

public interface IBubbleDatabase
{
    GameObject GetBubblePrefab(int bubbleType);
}
