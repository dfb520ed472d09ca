/*
 * Ends the run when the player enters: the camera shakes, then after 0.13 s the game-over screen
 * shows and time freezes; the buttons unfreeze it and load a scene.
 */
using UnityEngine;
using System.Collections;

public class hitOver : MonoBehaviour {

    public GameObject gameOverScreen;

    // Use this for initialization
    void Start() {
        gameOverScreen.SetActive(false);
    }

    void OnTriggerEnter2D(Collider2D colInfo) {

        if (colInfo.CompareTag("Player")) {

            Camera.main.GetComponent<CameraShakenew>().DoShake();
            StartCoroutine(Example());
        }
    }
    IEnumerator Example() {
        print(Time.time);
        yield return new WaitForSeconds(.13f);
        print(Time.time);
        gameOverScreen.SetActive(true);
        Time.timeScale = 0;
    }

    public void GameOverHome() {

        // Time scale carries over scene loads, so it is restored first or the loaded scene would
        // stay frozen.
        Time.timeScale = 1.09f;
        Application.LoadLevel("MainMenu");
    }

    public void GameOverRestart() {
        Time.timeScale = 1.09f;
        Application.LoadLevel(Application.loadedLevel);
        Debug.Log("GAMEoVERlOAD");
    }
}
