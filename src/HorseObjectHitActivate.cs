/*
 * Starts with three panels hidden and two shown, and reverses that when an object tagged Player
 * enters the trigger, looking up the player through Controls as the level goal does; no code here
 * restores the starting state.
 */
using UnityEngine;

public class HorseObjectHitActivate : MonoBehaviour
{
    private Controls player;
    public AudioSource bling;

    public GameObject ObjectPanel1;
    public GameObject ObjectPanel2;
    public GameObject ObjectPanel3;
    public GameObject DeObjectPanel4;
    public GameObject DeObjectPanel5;
    // Use this for initialization
    void Start()
    {
        player = FindObjectOfType<Controls>();
        ObjectPanel1.SetActive(false);
        ObjectPanel2.SetActive(false);
        ObjectPanel3.SetActive(false);
        DeObjectPanel4.SetActive(true);
        DeObjectPanel5.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            // An unset SoundBoolean reads as 0, so the sound plays by default.
            if (PlayerPrefs.GetInt("SoundBoolean") == 0)
            {
                bling.Play();
            }
            ObjectPanel1.SetActive(true);
            ObjectPanel2.SetActive(true);
            ObjectPanel3.SetActive(true);
            DeObjectPanel4.SetActive(false);
            DeObjectPanel5.SetActive(false);
        }
    }
}
