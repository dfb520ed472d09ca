/*
 * When a Player-tagged collider enters, it spawns the Explode prefab at the player's position,
 * disables the player's Controls component and renderer, and zeroes its velocity. After one
 * second, it moves the player to start and enables both again, relying on the Controls instance
 * that Start found.
 */
using UnityEngine;
using System.Collections;

public class Hazard : MonoBehaviour
{

    private Controls player;
    public Transform start;

    public GameObject Explode;
    // Use this for initialization
    void Start()
    {
        player = FindObjectOfType<Controls>();

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            StartCoroutine("respawndelay");
        }
    }

    public IEnumerator respawndelay()
    {
        Instantiate(Explode, player.transform.position, player.transform.rotation);

        player.enabled = false;
        player.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
        player.GetComponent<Renderer>().enabled = false;
        yield return new WaitForSeconds(1f);
        player.transform.position = start.position;
        player.GetComponent<Renderer>().enabled = true;
        player.enabled = true;
    }
}
