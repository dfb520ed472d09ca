using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds inactive instances of each listed prefab and hands them out by prefab name instead of
/// instantiating at runtime.
/// </summary>
public class ObjectsPooler : MonoBehaviour {

    // Public instance, so it can be accessed via other scripts.
    public static ObjectsPooler instance;

    [SerializeField]
    private Prefab[] pooledObjectPrefabs;
    private List<GameObject> pooledObjectList;

    void Awake() {
        // Set in Awake so other scripts can use the instance from their own Start; only the last
        // pooler awoken is kept.
        instance = this;
    }

    // Initialises the list and the prefabs.
    void Start() {
        // The list is built in Start, so calls made before this Start runs find no list.
        pooledObjectList = new List<GameObject>();

        for (int x = 0; x < pooledObjectPrefabs.Length; x++) {
            for (int i = 0; i < pooledObjectPrefabs[x].pooledAmount; i++) {
                GameObject go = Instantiate(pooledObjectPrefabs[x].obj);
                go.transform.SetParent(transform);
                go.SetActive(false);
                pooledObjectList.Add(go);
            }
        }
    }

    // Instantiates the pooled game object at specified position and rotation.
    public GameObject InstantiatePooledObject(string prefabName, Vector3 position, Quaternion rotation) {
        GameObject go = GetPooledObject(prefabName);
        // Returns null when the pool is empty and cannot grow, so these lines then throw.
        go.transform.position = position;
        go.transform.rotation = rotation;
        go.SetActive(true);
        return go;
    }

    // Instantiates the pooled game object at specified position and rotation, then deactivates it after 'time' seconds.
    public GameObject InstantiateAndDeactivatePooledObject(string prefabName, Vector3 position, Quaternion rotation, float time) {
        GameObject go = GetPooledObject(prefabName);
        go.transform.position = position;
        go.transform.rotation = rotation;
        go.SetActive(true);
        DeactivatePooledObjectAfterDelay(go, time);
        return go;
    }

    /// <summary>
    /// Obtains the pooled object by searching through the list of pooled GameObjects. If an inactive GameObject is found,
    /// it is returned . 
    /// If no such GameObject is found, the method checks if there are any GameObjects that will 'grow', and if so,
    /// Instantiates a new instance.
    /// </summary>
    private GameObject GetPooledObject(string prefabName) {
        // Unity names instances "<prefab>(Clone)"; a pooled object that is renamed is never found
        // again.
        string pooledPrefabName = prefabName + "(Clone)";

        // Search through the List of gameobjects to find an inactive gameobject, return it if found.
        for (int i = 0; i < pooledObjectList.Count; i++) {
            // Only inactive objects are reused, so anything still active, even parented elsewhere,
            // stays taken.
            if (pooledObjectList[i].activeInHierarchy == false && pooledObjectList[i].name == pooledPrefabName) {
                return pooledObjectList[i];
            }
        }

        // If an inactive gameobject could not be found, check if there is any gameobject that grows. Instantiate and return it.
        for (int i = 0; i < pooledObjectPrefabs.Length; i++) {
            if (pooledObjectPrefabs[i].obj.name == prefabName && pooledObjectPrefabs[i].willGrow) {
                // Objects grown here are added to the list and returned active, unlike those made
                // in Start.
                GameObject go = Instantiate(pooledObjectPrefabs[i].obj);
                go.transform.SetParent(transform);
                pooledObjectList.Add(go);
                return go;
            }
        }

        return null;
    }

    /// <summary>
    /// Calls the coroutine function which deactivates after 'time'.
    /// </summary>
    private void DeactivatePooledObjectAfterDelay(GameObject go, float time) {
        StartCoroutine(DisableGameObject(go, time));
    }

    /// <summary>
    /// Deactivates the specified gameobject after 'time' seconds.
    /// </summary>
    private IEnumerator DisableGameObject(GameObject go, float time) {
        yield return new WaitForSeconds(time);
        // Reparented before deactivation so the object returns under the pooler.
        go.transform.SetParent(transform);
        go.SetActive(false);
    }
}
