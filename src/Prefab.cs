using UnityEngine;

/// <summary>
/// One pool entry of ObjectsPooler: the prefab, how many copies it starts with, and whether it may
/// make more when all are taken.
/// </summary>
[System.Serializable]
public class Prefab
{
    public GameObject obj;
    public int pooledAmount;
    public bool willGrow;
}
