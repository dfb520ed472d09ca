/*
 * Sets the level-select buttons' interactable state from saved PlayerPrefs flags when the scene
 * starts. checkLevels seeds any missing flag for levels 1 to 15 and enables or disables the
 * matching buttons. It turns on the world buttons once level10 or level20 is 1, then hides the
 * level screens.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManagerNew : MonoBehaviour {

	public GameObject World2;
	public GameObject World3;
	/// <summary>
	/// HideLevelScreens indexes entries 0 to 2, so this array needs at least three.
	/// </summary>
	public GameObject[] levelScreens;
	/// <summary>
	/// Indexed as buttons[i-1] for levels 1 to 15, so it needs at least fifteen entries.
	/// </summary>
	public GameObject[] buttons;
	// Use this for initialization
	void Start () {
		checkLevels();
	
	}

	public void HideLevelScreens(){
		for(int i=0;i<3;i++){
			if(levelScreens[i].activeInHierarchy){
				levelScreens[i].SetActive(false);
			}
		}
	}
	void clearAll(){
		PlayerPrefs.DeleteAll();
	}

	void unlockalllevels(){
		// Writes 1 for levels 1 to 15 before reading each back, so every button becomes
		// interactable and both world buttons are enabled.
		for(int i=1;i<16;i++){
			Debug.Log("I ka value is "+i);
			if(PlayerPrefs.HasKey("level"+i)){
				Debug.Log("Key found at "+i+" and key is "+PlayerPrefs.GetInt("level"+i));
				// A stored 0 is unlocked too, so every button ends up enabled.
				PlayerPrefs.SetInt("level"+i,1);
			}
			else{
				PlayerPrefs.SetInt("level"+i,1);
				Debug.Log("Key created");
				Debug.Log("key value for level"+i+" is "+PlayerPrefs.GetInt("level"+i));
			}
			if(PlayerPrefs.GetInt("level"+i)==0){
				buttons[i-1].GetComponent<Button>().interactable=false;
			}
			else if(PlayerPrefs.GetInt("level"+i)==1){
				buttons[i-1].GetComponent<Button>().interactable=true;

			}
            
            World2.GetComponent<Button>().interactable = true;
            World3.GetComponent<Button>().interactable = true;
           

		}

        
        HideLevelScreens();
	}


	void checkLevels(){
		for(int i=1;i<16;i++){
			Debug.Log("I ka value is "+i);
			if(PlayerPrefs.HasKey("level"+i)){
				Debug.Log("Key found at "+i+" and key is "+PlayerPrefs.GetInt("level"+i));
			}
			else{
				// Of these three, only 1 and 11 fall inside the loop's 1 to 15 range, so those are
				// seeded as 1 and every other missing level starts at 0.
				if(i==1 || i==11 || i==21){
				PlayerPrefs.SetInt("level"+i,1);
				}
				else
				{
					PlayerPrefs.SetInt("level"+i,0);
				}
				
				Debug.Log("Key created");
				Debug.Log("key value for level"+i+" is "+PlayerPrefs.GetInt("level"+i));
			}
			// A stored value other than 0 or 1 leaves the button as the scene set it.
			if(PlayerPrefs.GetInt("level"+i)==0){
				buttons[i-1].GetComponent<Button>().interactable=false;
				}
			else if(PlayerPrefs.GetInt("level"+i)==1){
				buttons[i-1].GetComponent<Button>().interactable=true;

			}

            if (PlayerPrefs.GetInt("level10") == 1)
            {
                World2.GetComponent<Button>().interactable = true;
                
            }
            // level20 lies outside this loop, so it is 1 only if other code saved it; GetInt
            // returns 0 for a missing key.
            if (PlayerPrefs.GetInt("level20") == 1)
            {
                
                World3.GetComponent<Button>().interactable = true;
                
            }


        }
        HideLevelScreens();
		
	}
	

}
