/*
 * Slows the game to 0.4 when the player enters; a countdown that ticks once per second, starting
 * from 100, restores 1.09 and stops the sound.
 */
using UnityEngine;

public class Slowmotionlong : MonoBehaviour {

    public AudioSource smotionsound;

    // Variables
    float powerUpDuration = 100f;
    float slowMotionTimeScale = 0.4f;
    float defaultTimeScale = 1.09f;
    float fixedtimestep = .02f;

    void OnTriggerEnter2D(Collider2D colInfo) {
        if (colInfo.CompareTag("Player")) {

            Time.timeScale = slowMotionTimeScale;
            // At 0.4, the 101st tick, at 100 scaled seconds, restores speed, about 250 real
            // seconds.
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
            // Later entries count down from 3.
            powerUpDuration = 3f;
            fixedtimestep = .02f;
            if (PlayerPrefs.GetInt("SoundBoolean") == 0) { smotionsound.Stop(); }
        }
    }
}
