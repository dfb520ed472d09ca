/*
 * Records level progress in PlayerPrefs from win and lose screen buttons and then loads a scene.
 * WinScreenNextLevel bases the unlock on the scene it is about to load. WinScreenMainMenu bases it
 * on the scene that is active now and unlocks the level after it. So both leave the same saved
 * state when play moves from level N to level N+1. Each progress step writes two keys: a per-level
 * flag set to 1 and the currentlevel number.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
public class LevelDeciderScript : MonoBehaviour {

	static Dictionary<string, int> ip;
	static Dictionary<string, int> iq;

	/// <summary>
	/// Expects a scene name such as "Level5Final", which sets level5 to 1 and currentlevel to 5
	/// before that scene loads. Names from Level2Final through Level30Final are matched. Any other
	/// name, Level1Final included, skips the writes and only loads the scene.
	/// </summary>
	public void WinScreenNextLevel(string level)
	{
		switch (level) {
		// Every case follows one pattern, LevelNFinal writing levelN = 1 and currentlevel = N, so
		// a new level needs a case here and a matching one in WinScreenMainMenu.
		case "Level2Final":
			PlayerPrefs.SetInt("level2" , 1);
			PlayerPrefs.SetInt("currentlevel" , 2);
			break;
		case "Level3Final":
			PlayerPrefs.SetInt("level3" , 1);
			PlayerPrefs.SetInt("currentlevel" , 3);
			break;
		case "Level4Final":
			PlayerPrefs.SetInt("level4" , 1);
			PlayerPrefs.SetInt("currentlevel" , 4);
			break;
		case "Level5Final":				
			PlayerPrefs.SetInt("level5" , 1);
			PlayerPrefs.SetInt("currentlevel" , 5);
			break;
		case "Level6Final":					
			PlayerPrefs.SetInt("level6" , 1);
			PlayerPrefs.SetInt("currentlevel" , 6);
			break;
        case "Level7Final":
            PlayerPrefs.SetInt("level7", 1);
            PlayerPrefs.SetInt("currentlevel", 7);
            break;
        case "Level8Final":
            PlayerPrefs.SetInt("level8", 1);
            PlayerPrefs.SetInt("currentlevel", 8);
            break;
        case "Level9Final":
            PlayerPrefs.SetInt("level9", 1);
            PlayerPrefs.SetInt("currentlevel", 9);
            break;
        // Two-digit levels use the same key scheme, so Level10Final writes level10, the key
        // LevelManagerNew reads to enable its World2 button.
        case "Level10Final":
            PlayerPrefs.SetInt("level10", 1);
            PlayerPrefs.SetInt("currentlevel", 10);
            break;
        case "Level11Final":
            PlayerPrefs.SetInt("level11", 1);
            PlayerPrefs.SetInt("currentlevel", 11);
            break;
        case "Level12Final":
            PlayerPrefs.SetInt("level12", 1);
            PlayerPrefs.SetInt("currentlevel", 12);
            break;
        case "Level13Final":
            PlayerPrefs.SetInt("level13", 1);
            PlayerPrefs.SetInt("currentlevel", 13);
            break;
        case "Level14Final":
            PlayerPrefs.SetInt("level14", 1);
            PlayerPrefs.SetInt("currentlevel", 14);
            break;
        case "Level15Final":
            PlayerPrefs.SetInt("level15", 1);
            PlayerPrefs.SetInt("currentlevel", 15);
            break;
        case "Level16Final":
            PlayerPrefs.SetInt("level16", 1);
            PlayerPrefs.SetInt("currentlevel", 16);
            break;
        case "Level17Final":
            PlayerPrefs.SetInt("level17", 1);
            PlayerPrefs.SetInt("currentlevel", 17);
            break;
        case "Level18Final":
            PlayerPrefs.SetInt("level18", 1);
            PlayerPrefs.SetInt("currentlevel", 18);
            break;
        case "Level19Final":
            PlayerPrefs.SetInt("level19", 1);
            PlayerPrefs.SetInt("currentlevel", 19);
            break;
        // Level20Final writes level20, the key LevelManagerNew checks before enabling World3.
        case "Level20Final":
            PlayerPrefs.SetInt("level20", 1);
            PlayerPrefs.SetInt("currentlevel", 20);
            break;
        case "Level21Final":
            PlayerPrefs.SetInt("level21", 1);
            PlayerPrefs.SetInt("currentlevel", 21);
            break;
        case "Level22Final":
            PlayerPrefs.SetInt("level22", 1);
            PlayerPrefs.SetInt("currentlevel", 22);
            break;
        case "Level23Final":
            PlayerPrefs.SetInt("level23", 1);
            PlayerPrefs.SetInt("currentlevel", 23);
            break;
        case "Level24Final":							
            PlayerPrefs.SetInt("level24", 1);
            PlayerPrefs.SetInt("currentlevel", 24);
            break;
        case "Level25Final":
            PlayerPrefs.SetInt("level25", 1);
            PlayerPrefs.SetInt("currentlevel", 25);
            break;
        case "Level26Final":
            PlayerPrefs.SetInt("level26", 1);
            PlayerPrefs.SetInt("currentlevel", 26);
            break;
        case "Level27Final":
            PlayerPrefs.SetInt("level27", 1);
            PlayerPrefs.SetInt("currentlevel", 27);
            break;
        case "Level28Final":
            PlayerPrefs.SetInt("level28", 1);
            PlayerPrefs.SetInt("currentlevel", 28);
            break;
        case "Level29Final":
            PlayerPrefs.SetInt("level29", 1);
            PlayerPrefs.SetInt("currentlevel", 29);
            break;
        // The last target matched here; WinScreenMainMenu reaches the same level30 key from its
        // Level29Final case.
        case "Level30Final":
            PlayerPrefs.SetInt("level30", 1);
            PlayerPrefs.SetInt("currentlevel", 30);
            break;

        }
        
		// Loads the passed name even when no case matched, so it must name a scene in the build's
		// scene list.
		SceneManager.LoadScene (level);

	}
    public void WinScreenMainMenu(string level)
    {
		
		// Progress comes from the scene running now, because the argument names only where to go
		// next.
		string clevel = SceneManager.GetActiveScene().name;
		Debug .Log ("clevel"+clevel);
		// Trace: with Level7Final active, level8 becomes 1 and currentlevel 8, then the passed
		// scene loads. Level1Final through Level29Final are matched, and from Level30Final or any
		// other scene nothing is written.
		switch (clevel) {
			
            // Unlike WinScreenNextLevel, this switch includes Level1Final, so winning level 1 and
            // leaving this way unlocks level 2.
            case "Level1Final":
                PlayerPrefs.SetInt("level2", 1);
                PlayerPrefs.SetInt("currentlevel", 2);
                break;
            case "Level2Final":
                PlayerPrefs.SetInt("level3", 1);
                PlayerPrefs.SetInt("currentlevel", 3);
                break;
            case "Level3Final":
                PlayerPrefs.SetInt("level4", 1);
                PlayerPrefs.SetInt("currentlevel", 4);
                break;
            case "Level4Final":
                PlayerPrefs.SetInt("level5", 1);
                PlayerPrefs.SetInt("currentlevel", 5);
                break;
            case "Level5Final":
                PlayerPrefs.SetInt("level6", 1);
                PlayerPrefs.SetInt("currentlevel", 6);
                break;
            case "Level6Final":
                PlayerPrefs.SetInt("level7", 1);
                PlayerPrefs.SetInt("currentlevel", 7);
                break;
            case "Level7Final":
                PlayerPrefs.SetInt("level8", 1);
                PlayerPrefs.SetInt("currentlevel", 8);
                break;
            case "Level8Final":
                PlayerPrefs.SetInt("level9", 1);
                PlayerPrefs.SetInt("currentlevel", 9);
                break;
            // Level9Final unlocks level10, the key behind LevelManagerNew's World2 button.
            case "Level9Final":
                PlayerPrefs.SetInt("level10", 1);
                PlayerPrefs.SetInt("currentlevel", 10);
                break;
            case "Level10Final":
                PlayerPrefs.SetInt("level11", 1);
                PlayerPrefs.SetInt("currentlevel", 11);
                break;
            case "Level11Final":
                PlayerPrefs.SetInt("level12", 1);
                PlayerPrefs.SetInt("currentlevel", 12);
                break;
            case "Level12Final":
                PlayerPrefs.SetInt("level13", 1);
                PlayerPrefs.SetInt("currentlevel", 13);
                break;
            case "Level13Final":
                PlayerPrefs.SetInt("level14", 1);
                PlayerPrefs.SetInt("currentlevel", 14);
                break;
            case "Level14Final":
                PlayerPrefs.SetInt("level15", 1);
                PlayerPrefs.SetInt("currentlevel", 15);
                break;
            case "Level15Final":
                PlayerPrefs.SetInt("level16", 1);
                PlayerPrefs.SetInt("currentlevel", 16);
                break;
            case "Level16Final":
                PlayerPrefs.SetInt("level17", 1);
                PlayerPrefs.SetInt("currentlevel", 17);
                break;
            case "Level17Final":
                PlayerPrefs.SetInt("level18", 1);
                PlayerPrefs.SetInt("currentlevel", 18);
                break;
            case "Level18Final":
                PlayerPrefs.SetInt("level19", 1);
                PlayerPrefs.SetInt("currentlevel", 19);
                break;
            // Level19Final unlocks level20, the key behind LevelManagerNew's World3 button.
            case "Level19Final":
                PlayerPrefs.SetInt("level20", 1);
                PlayerPrefs.SetInt("currentlevel", 20);
                break;
            case "Level20Final":
                PlayerPrefs.SetInt("level21", 1);
                PlayerPrefs.SetInt("currentlevel", 21);
                break;
            case "Level21Final":
                PlayerPrefs.SetInt("level22", 1);
                PlayerPrefs.SetInt("currentlevel", 22);
                break;
            case "Level22Final":
                PlayerPrefs.SetInt("level23", 1);
                PlayerPrefs.SetInt("currentlevel", 23);
                break;
            case "Level23Final":
                PlayerPrefs.SetInt("level24", 1);
                PlayerPrefs.SetInt("currentlevel", 24);
                break;
            case "Level24Final":
                PlayerPrefs.SetInt("level25", 1);
                PlayerPrefs.SetInt("currentlevel", 25);
                break;
            case "Level25Final":
                PlayerPrefs.SetInt("level26", 1);
                PlayerPrefs.SetInt("currentlevel", 26);
                break;
            case "Level26Final":
                PlayerPrefs.SetInt("level27", 1);
                PlayerPrefs.SetInt("currentlevel", 27);
                break;
            case "Level27Final":
                PlayerPrefs.SetInt("level28", 1);
                PlayerPrefs.SetInt("currentlevel", 28);
                break;
            case "Level28Final":
                PlayerPrefs.SetInt("level29", 1);
                PlayerPrefs.SetInt("currentlevel", 29);
                break;
            // Highest case; it unlocks level30.
            case "Level29Final":
                PlayerPrefs.SetInt("level30", 1);
                PlayerPrefs.SetInt("currentlevel", 30);
                break;

        }

		// The writes come first, so the scene that opens already reads the new progress.
		SceneManager.LoadScene (level);
	}

	/// <summary>
	/// The retry and menu handlers below load the given scene and leave saved progress unchanged;
	/// the lose screen's two also set time running again, as the lose screen froze it.
	/// </summary>
	public void WinScreenRetry(string level)
	{
		SceneManager.LoadScene (level);
	}

	public void LooseScreenRetry(string level)
	{
		// Sets the time scale to 1.09 before loading. Time.timeScale is global and carries into
		// the loaded scene.
		Time.timeScale = 1.09f;
		SceneManager.LoadScene (level);
	}

    public void LooseScreenMainMenu(string level)
    {
		// Uses the same value as LooseScreenRetry, so the two should change together.
		Time.timeScale = 1.09f;
		SceneManager.LoadScene (level);
	}

}
