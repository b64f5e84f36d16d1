/*
 * Serializable bundle of one area's sprite and its day and night background prefabs.
 */
using UnityEngine;

[System.Serializable]
public class AreaInfo
{
    public Sprite sprite;
    public GameObject backGroundPrefab_Day;
    public GameObject backGroundPrefab_Night;
}
