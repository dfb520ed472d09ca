/*
 * Shows a game-over screen 0.6 seconds after this trigger meets an object tagged HitOver, then
 * freezes time; the two button handlers set the time scale back to a running value before loading
 * the main menu or reloading the current scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HitOver1 : MonoBehaviour
{
    public GameObject gameOverScreen;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerEnter2D(Collider2D colInfo)
    {
        if (colInfo.gameObject.tag == "HitOver")
        {
            StartCoroutine("GameOverPage");
        }
    }
    IEnumerator GameOverPage()
    {
        print(Time.time);

        yield return new WaitForSeconds(.6f);
        Debug.Log("dhshshshshshuck");
        gameOverScreen.SetActive(true);
        Time.timeScale = 0f;
        print(Time.time);

    }
    public void GameOverHome()
    {
        Time.timeScale = 1.09f;
        Application.LoadLevel("MainMenu");
    }
    public void GameOverRestart()
    {
        Time.timeScale = 1.09f;
        Application.LoadLevel(Application.loadedLevel);
    }
}
