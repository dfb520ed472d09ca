/*
 * Spawns random enemy prefabs at this object's position one at a time, waiting a random time
 * between minTime and maxTime seconds before each spawn. Update starts a new timed spawn only
 * after the previous one has finished, which isSpawning tracks.
 */
using UnityEngine;
using System.Collections;

public class EnnmyR : MonoBehaviour
{

    private bool isSpawning = false;
    public GameObject[] enemies;

    public float minTime = 5.0f;
    public float maxTime = 15.0f;

    IEnumerator SpawnObject(int index, float seconds)
    {
        Debug.Log("Waiting for " + seconds + " seconds");
        yield return new WaitForSeconds(seconds);
        Instantiate(enemies[index], transform.position, transform.rotation);
        isSpawning = false;
    }

    void Update()
    {
        if (isSpawning == false)
        {
            isSpawning = true;
            int enemyIndex = Random.Range(0, enemies.Length);
            StartCoroutine(SpawnObject(enemyIndex, Random.Range(minTime, maxTime)));
        }
    }
}
