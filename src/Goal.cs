/*
 * Ends a level when the player reaches this trigger. It stops the on-screen timer, turns the
 * elapsed time into a star rating, records progress through SaveManager and through PlayerPrefs
 * keys built from the scene name, sometimes requests an ad, and freezes the game with a time scale
 * of 0. The win-panel buttons restore the time scale before loading, since it carries over into
 * the next scene.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Object = System.Object;
using Random = UnityEngine.Random;
using TELROLIX.Data;

public class Goal : MonoBehaviour
{
	protected Animation obsanim;
	public GameObject Levelup;
	private Controls player;
	public AudioSource bling;
	public GameObject DoorCloes;
	public GameObject DoorOpen;
	private GameObject star1;
	private GameObject star2;
	private GameObject star3;
    protected string currentLevel;
	protected int worldIndex;
	protected int levelIndex;
    private bool isLevelComplete;
	public Text timerText;
	protected float totalTime;

	public string levelToLoad;
	public bool gold500Comp;
    // Use this for initialization


    void Start () {
       Levelup.SetActive(false) ;
        player = FindObjectOfType<Controls>();
        isLevelComplete = false;
		star1 = GameObject.Find("star1");
		star2 = GameObject.Find("star2");
		star3 = GameObject.Find("star3");
       currentLevel = Application.loadedLevelName;
    }
	
	// Update is called once per frame
	void Update () {
		// The timer counts only until respawndelay sets isLevelComplete; for example 75.4 seconds
		// shows as 01:15.
		if (!isLevelComplete) {
			totalTime += Time.deltaTime;
			int minutes = (int)totalTime / 60;
			int seconds = (int)totalTime % 60;
			timerText.text = string.Empty + minutes.ToString ("00") + ":" + seconds.ToString ("00");
		}
	}
		

	private void OnTriggerEnter2D(Collider2D colInfo)
	{
		if (colInfo.CompareTag("Player"))
		{
			Debug.Log("GAME WON! :D");
			Controls.move = 0f;
            StartCoroutine("respawndelay");
            Levelup.SetActive(true);
            print(SaveManager.Instance.state.levelSelected + 1);
            SaveManager.Instance.UnlockPack7Level(SaveManager.Instance.state.levelSelected+1);
            SaveManager.Instance.UpdateStats();
            print(SaveManager.Instance.IsPack7LevelUnlocked(SaveManager.Instance.state.levelSelected + 1));
            StartCoroutine(Example());
            StartCoroutine(ExampleWinBanner());
            StartCoroutine(respawndelay());
            UnlockLevelsNextLevel();
			 if (CoinController.coinCount >= 500) {
				gold500Comp = true;
			}
			Debug.Log("Win");
			int val;
			// The integer overload of Random.Range excludes its upper bound, so val is 1 or 2 and
			// the ad is requested about half the time.
			val = UnityEngine.Random.Range(1, 3);
			Debug.Log("selected number " + val);
			if(val == 2)
			{
				Debug.Log("Showing Add");
				StartCoroutine(ExampleAdmob());
			}
			// Each started coroutine has already run up to its first yield, so the star rating was
			// taken from totalTime before the game is frozen here.
			Time.timeScale = 0f;
		}
	}

    IEnumerator ExampleAdmob()
    {
		print(Time.time);

		yield return new WaitForSeconds(0.0F);
		print(Time.time);
		AdMobExample.HandleAdLoaded();
	}
    public void UnlockLevelsNextLevel()
	{
        // Matches the scene name against Level{world}.{level} and, on a hit, opens the following
        // level under a colon key: Level1.3 sets level1:4 to 1. Because j stops below
        // LockLevel.levels, a name with that level number never matches.
        for (var i = 0; i < LockLevel.worlds; i++)
        {
            for (var j = 1; j < LockLevel.levels; j++)
            {


                if (currentLevel == "Level" + (i + 1).ToString() + "." + (j).ToString())
                {
                   
                    worldIndex = i+1;
					levelIndex = j+1;
                    Debug.Log("currentLevel Load" + currentLevel);
					PlayerPrefs.SetInt("level" + worldIndex.ToString() + ":" + levelIndex.ToString(), 1);
                    Debug.Log("lEVELloAD NUMBER"+PlayerPrefs.GetInt("level" + worldIndex.ToString() + ":" +levelIndex.ToString()));
                }
                Debug.Log("currentLevel next" + currentLevel);
            }
        }
	}
    IEnumerator ExampleWinBanner()
    {
        print(Time.time);
        yield return new WaitForSeconds(0.0F);
        print(Time.time);
    }
    IEnumerator Example()
    {
        print(Time.time);
        yield return new WaitForSeconds(0.0F);
        print(Time.time);
    }
    public IEnumerator respawndelay()
	{
        isLevelComplete = true;

		// Thresholds in seconds: under 65 earns 3 stars, under 70 earns 2, under 85 earns 1, and
		// 85 or more awards none.
		if (totalTime < 65) {
			UnlockLevels (3);
		} else if (totalTime < 70) {
			UnlockLevels (2);
		} else if (totalTime < 85) {
			UnlockLevels (1);
		}
        yield return new WaitForSeconds(0.0F);
	}
	public void Selectlevel(string levelToLoad)
	{
		// Replaces the time scale of 0 left by the win trigger before loading Level plus the given
		// suffix in the background.
		Time.timeScale = 1.09f;
		Application.LoadLevelAsync("Level" + levelToLoad);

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
    /// <summary>
    /// Uses the same name scan as UnlockLevelsNextLevel, but marks the next level under a dot key
    /// and stores stars for the current level under a colon key; Level2.5 writes level2.6 and
    /// level2:5stars. The star count only rises: finishing with 2 when 3 are saved keeps 3.
    /// </summary>
    protected void UnlockLevels(int stars)
    {
        for (var i = 0; i < LockLevel.worlds; i++)
        {
            for (var j = 1; j < LockLevel.levels; j++)
            {
               
                
                if (currentLevel == "Level" + (i + 1).ToString() + "." + (j).ToString())
                {
                    worldIndex = i + 1;
                    levelIndex = j + 1;
                    PlayerPrefs.SetInt("level" + worldIndex.ToString() + "." + levelIndex.ToString(), 1);
                    if (PlayerPrefs.GetInt("level" + worldIndex.ToString() + ":" + (j).ToString() + "stars") < stars)
                    {

                        PlayerPrefs.SetInt("level" + worldIndex.ToString() + ":" + (j).ToString() + "stars", stars);

                    }


                }
            }
        }
    }
    public void nextsateglevel()
    {
        // Loads one fixed scene name whichever level was finished.
        Application.LoadLevel("Level1.11");
    }
}
