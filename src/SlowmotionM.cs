/*
 * Slows the game to 0.3 when the player enters; a countdown that ticks once per second, starting
 * from 1, then restores 1.09 and stops the sound.
 */
using UnityEngine;

public class SlowmotionM : MonoBehaviour {

    public AudioSource smotionsound;

    // Variables
    float powerUpDuration = 1f;
    float slowMotionTimeScale = 0.3f;
    float defaultTimeScale = 1.09f;
    float fixedtimestep = .02f;

    void OnTriggerEnter2D(Collider2D colInfo) {
        if (colInfo.CompareTag("Player")) {

            Time.timeScale = slowMotionTimeScale;
            // The tick at 0 takes the duration from 1 to 0 and the tick at 1 restores speed, about
            // 3.3 real seconds at 0.3.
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
