/*
 * Every spawnTime seconds, takes a pooled "Target" and places it as a child at this spawner's
 * origin; each Spawn run starts the next, so spawning repeats while this object runs coroutines.
 */
using UnityEngine;
using System.Collections;

public class TargetSpawner : MonoBehaviour {

    GameObject targetGo;
    public float spawnTime = 3f;

    void Start() {
        StartCoroutine(Spawn());
    }

    /// <summary>
    /// Spawns the target after the specified 'spawnTime'.
    /// </summary>
    IEnumerator Spawn() {
        yield return new WaitForSeconds(spawnTime);
        targetGo = ObjectsPooler.instance.InstantiatePooledObject("Target", Vector3.zero, Quaternion.identity);
        targetGo.transform.SetParent(transform);
        targetGo.transform.localPosition = Vector3.zero;
        StartCoroutine(Spawn());
    }
}
