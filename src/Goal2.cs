/*
 * Shows a win panel half a second after an object tagged PlayerEnmmyhit enters this trigger,
 * stopping Controls1 movement at once and freezing the game when the panel appears; its restart
 * and home buttons set the time scale back before loading a scene.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Object = System.Object;
using Random = UnityEngine.Random;


public class Goal2 : MonoBehaviour
{
	public GameObject Levelup;
	private Controls1 player;
    public AudioSource winSound;


    // Use this for initialization
    void Start()
	{
        Levelup.SetActive (false) ;
        player = FindObjectOfType<Controls1>();
	}


	void OnTriggerEnter2D (Collider2D colInfo)
	{
		if (colInfo.CompareTag ("PlayerEnmmyhit")) {
			Debug.Log ("GAME WON! :D");
            // Plays only while SoundBoolean reads 0, which includes an unset key.
            if (PlayerPrefs.GetInt("SoundBoolean") == 0)
            {
                winSound.Play();
            }
            Controls1.move = 0f;
			StartCoroutine(ExampleWinBanner());
		}
	}
    IEnumerator ExampleWinBanner()
    {
        print(Time.time);
        yield return new WaitForSeconds(0.5F);
        print(Time.time);
        Time.timeScale = 0;
        Levelup.SetActive(true);
    }
    public void RestartGame()
    {
        Time.timeScale = 1.09f;
        Application.LoadLevel(Application.loadedLevel);
    }
    public void HomeGame()
    {
        Time.timeScale = 1.09f;
        Application.LoadLevel("MainMenu");
    }

	

}
