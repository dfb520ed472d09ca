/*
 * Slows the game to 0.3 when the player enters; a countdown that ticks once per second then
 * restores 1.09 and stops the sound.
 */
using UnityEngine;

public class Slowmotion : MonoBehaviour {

    public AudioSource smotionsound;

    // Variables
    float powerUpDuration = 3f;
    float slowMotionTimeScale = 0.3f;
    float defaultTimeScale = 1.09f;
    float fixedtimestep = .02f;

    void OnTriggerEnter2D(Collider2D colInfo) {
        if (colInfo.CompareTag("Player")) {

            Time.timeScale = slowMotionTimeScale;
            // Ticks use scaled time: at 0, 1 and 2 the duration falls from 3 to 0, and the tick at
            // 3 restores speed, about ten real seconds.
            InvokeRepeating("SpeedManager", 0f, 1f);

            if (PlayerPrefs.GetInt("SoundBoolean") == 0) { smotionsound.Play(); }
        }
    }

    void SpeedManager() {
        if (powerUpDuration > 0) {
            powerUpDuration--;

        }
        else {
            CancelInvoke("SpeedManager");
            Time.timeScale = defaultTimeScale;
            powerUpDuration = 3f;
            fixedtimestep = .02f;
            if (PlayerPrefs.GetInt("SoundBoolean") == 0) { smotionsound.Stop(); }
        }
    }
}
