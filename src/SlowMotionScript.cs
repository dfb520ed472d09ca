/*
 * Toggles global slow motion on touching a slowmotion-tagged trigger: enabled drops 1.0 to 0.3,
 * disabled restores 1.0, and each change plays the sound.
 */
using UnityEngine;

public class SlowMotionScript : MonoBehaviour {
    public AudioSource FlueSound;
    public bool slowMotionEnabled;

    void OnTriggerEnter2D(Collider2D other) {

        if (other.gameObject.tag == "slowmotion") {

            Debug.Log("Player has entered slow motion trigger");

            // An exact 1.0 is required, so a scale of 1.09 stays unchanged.
            if (Time.timeScale == 1.0f && slowMotionEnabled == true) {

                Time.timeScale = 0.3f;

                if (PlayerPrefs.GetInt("SoundBoolean") == 0) { FlueSound.Play(); }
            }
            else if (slowMotionEnabled == false && Time.timeScale != 1.0f) {

                Time.timeScale = 1.0f;
                if (PlayerPrefs.GetInt("SoundBoolean") == 0) { FlueSound.Play(); }
            }
        }
    }
}
