/*
 * Damages the player when a PlayerEnmmyhit-tagged collider enters: it plays the sound if enabled,
 * triggers the static Controls2 hit reaction, then passes damageToGive to
 * LevelManager2.HurtPlayer.
 */
using UnityEngine;

public class Trap_objcet1 : MonoBehaviour {

    private LevelManager2 thelevelManager;

    public int damageToGive;
    public AudioSource EndSound;

    // Use this for initialization
    void Start() {
        // Cached once at Start for every later hit.
        thelevelManager = FindObjectOfType<LevelManager2>();
    }

    // Update is called once per frame
    void Update() {

    }

    void OnTriggerEnter2D(Collider2D colInfo) {

        if (colInfo.gameObject.tag == "PlayerEnmmyhit") {

            Debug.Log("enmyy");
            if (PlayerPrefs.GetInt("SoundBoolean") == 0) { EndSound.Play(); }

            Controls2.TanagiPlayerHit1();
            thelevelManager.HurtPlayer(damageToGive);
        }
    }
}
