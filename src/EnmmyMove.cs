/*
 * Spawns a random prefab from enemies at the fixed position enposition, first after spawnDelay
 * seconds and then every spawnTime seconds.
 */
using UnityEngine;

public class EnmmyMove : MonoBehaviour
{
    public GameObject[] enemies;
    public Vector3 enposition;
    public float spawnTime = 5f;
    public float spawnDelay = 3f;


    // Use this for initialization
    void Start()
    {
        InvokeRepeating("Spawn", spawnDelay, spawnTime);
    }

    void Spawn()
    {

        int enemyIndex = Random.Range(0, enemies.Length);

        Instantiate(enemies[enemyIndex], enposition, transform.rotation);
    }

}
