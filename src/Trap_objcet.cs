/*
 * Damages the player when a PlayerEnmmyhit-tagged collider enters: it plays the sound if enabled,
 * triggers the static Controls1 hit reaction, then passes damageToGive to
 * LevelManager1.HurtPlayer.
 */
using UnityEngine;

public class Trap_objcet : MonoBehaviour {

    private LevelManager1 thelevelManager;

    public int damageToGive;
    public AudioSource EndSound;

    // Use this for initialization
    void Start() {
        thelevelManager = FindObjectOfType<LevelManager1>();
    }

    // Update is called once per frame
    void Update() {

    }

    void OnTriggerEnter2D(Collider2D colInfo) {

        if (colInfo.gameObject.tag == "PlayerEnmmyhit") {

            Debug.Log("enmyy");
            // SoundBoolean 0, including an unset key, means sound is on.
            if (PlayerPrefs.GetInt("SoundBoolean") == 0) { EndSound.Play(); }

            Controls1.PlayerHit1();
            thelevelManager.HurtPlayer(damageToGive);
        }
    }
}
