/*
 * Drives a world and level selection screen. Start hides the info panels and shows the home
 * button, and in the scene named World it runs the lock check once per world. CheckLockedLevels
 * hides a LockedLevel object for each level whose saved flag is 1. Selectlevel plays a click and
 * shows a loading screen with a random picture from objectPool. It then starts a coroutine that
 * loads the scene asynchronously after three seconds. The remaining public methods are button
 * handlers that show or hide panels or load fixed scenes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic; 

public class LevelSelectScript : MonoBehaviour {
	
	/// <summary>
	/// Start sets this before each CheckLockedLevels call, and it selects which world's keys are
	/// read.
	/// </summary>
	private int worldIndex;
	private int levelIndex;
	private int stars;
	public GameObject[] levelScreens;
	public GameObject World2;
	public GameObject World3;
	public GameObject World4;
	public GameObject World5;
	public GameObject World6;
	public GameObject World7;
    public GameObject World8;
    public GameObject World9;
    public GameObject World10;
    private bool loadScene = false;
	public GameObject LevelStage;
	public GameObject LevelPack5;
	public GameObject LevelPack6;
	public GameObject BackButton;
	public GameObject HomeButton;
	[SerializeField] private int scene;
	[SerializeField] public Text loadingText;
	public GameObject background;
	public GameObject ptext;
	public GameObject progressBar;
	/// <summary>
	/// Whole-number percent from 0 to 100, written by LoadNewScene while the scene loads.
	/// </summary>
	private int loadProgress = 0;
	public string levelToLoad;
    public GameObject Arrow1;
    public GameObject Arrow2;

	public GameObject[] objectPool;
	/// <summary>
	/// Index of the objectPool entry now shown; it starts at 0, so entry 0 is the one hidden on the
	/// first load.
	/// </summary>
	private int currentIndex = 0;
	
	//Autohide hierarchy
	
	public GameObject Shivajiinfo;
	public GameObject BajiPrabhuinfo;
	public GameObject Yashwantiinfo;
	public GameObject Tanajiinfo;
	public GameObject Mavaleinfo;
	public GameObject Mavale2info;
	public GameObject Jijauinfo;
	public GameObject Jijau2info;
    public GameObject creatorinfo;
	public GameObject farzandinfo;
	
	
	void Start () {
		
		Shivajiinfo.gameObject.SetActive (false);
		BajiPrabhuinfo.gameObject.SetActive (false);
		Yashwantiinfo.gameObject.SetActive (false);
		Tanajiinfo.gameObject.SetActive (false);
		Mavaleinfo.gameObject.SetActive (false);
		Mavale2info.gameObject.SetActive (false);
		Jijauinfo.gameObject.SetActive (false);
		Jijau2info.gameObject.SetActive (false);
        creatorinfo.gameObject.SetActive(false);
		farzandinfo.gameObject.SetActive (false);
		
		HomeButton.gameObject.SetActive (true);
		BackButton.gameObject.SetActive (false);

		// The name test doesn't depend on i, so in the World scene every world from 1 to
		// LockLevel.worlds is checked in turn, and in any other scene none is.
		for(int i=1;i<=LockLevel.worlds;i++){
		if (Application.loadedLevelName=="World"){
			worldIndex = i;
			CheckLockedLevels();
		}
		}
	}
	
	public void Shivajiinfofun() {
		
		Shivajiinfo.gameObject.SetActive (true);
	}
	
	public void BajiPrabhuinfofun() {
		BajiPrabhuinfo.gameObject.SetActive (true);
	}
	
	public void Yashwantiinfofun() {
		Yashwantiinfo.gameObject.SetActive (true);
	}
	
	public void Tanajiinfofun() {
		Tanajiinfo.gameObject.SetActive (true);
	}
	
	public void Mavaleiinfofun() {
		Mavaleinfo.gameObject.SetActive (true);
	}
	
	public void Mavale2iinfofun() {
		Mavale2info.gameObject.SetActive (true);
	}
	
	public void Jijauinfofun() {
		Jijauinfo.gameObject.SetActive (true);
	}
	
	public void Jijau2infofun() {
		Jijau2info.gameObject.SetActive (true);
	}
	
	public void creatorinfofun() {
		creatorinfo.gameObject.SetActive(true);
		
	}
	public void farzandinfofun() {
		farzandinfo.gameObject.SetActive(true);
		
	}
	
	public void ShivajiinfoBack() {
		
		Shivajiinfo.gameObject.SetActive (false);
	}
	
	public void BajiPrabhuinfoBack() {
		BajiPrabhuinfo.gameObject.SetActive (false);
	}
	
	public void YashwantiinfoBack() {
		Yashwantiinfo.gameObject.SetActive (false);
	}
	
	public void TanajiinfoBack() {
		Tanajiinfo.gameObject.SetActive (false);
	}
	
	public void MavaleinfoBack() {
		Mavaleinfo.gameObject.SetActive (false);
	}
	
	public void Mavale2infoBack() {
		Mavale2info.gameObject.SetActive (false);
	}
	
	public void JijauinfoBack() {
		Jijauinfo.gameObject.SetActive (false);
	}
	
	public void Jijau2infoBack() {
		Jijau2info.gameObject.SetActive (false);
	}
	
	public void creatorinfoBack() {
		creatorinfo.gameObject.SetActive(false);
		
	}
	public void farzandinfoBack() {
		farzandinfo.gameObject.SetActive(false);
		
	}
	
	
	
	public void HideLevelScreens(){
		for(int i=0;i<levelScreens.Length;i++){
			if(levelScreens[i].activeInHierarchy){
				levelScreens[i].SetActive(false);
			}
		}
	}
	
	public void Selectlevel(string levelToLoad)
	{
		// GetInt returns 0 for a missing key, so the click plays unless SoundBoolean was saved as
		// non-zero.
		if (PlayerPrefs.GetInt ("SoundBoolean") == 0) {
			this.gameObject.GetComponent<AudioSource> ().Play ();	
		}

		loadScene = true;
		loadingText.text = "Loading...";
       // The coroutine waits three seconds before loading, so the lines below set up the loading
       // screen before any loading begins.
       StartCoroutine(LoadNewScene(levelToLoad));
		if (loadScene == true)
		{
			
			// Shows the overlay, then swaps the visible objectPool entry for a random one.
			// Random.Range with int bounds excludes the upper one, so any index from 0 to Length-1
			// can come up, the current one included, and the pool must not be empty.
			background.SetActive(true);
			ptext.SetActive(true);
			progressBar.SetActive(true);
			// Get random index
			int randomIndex = Random.Range(0, objectPool.Length);
			
			// Disable previous object
			objectPool[currentIndex].SetActive(false);
			
			// Assign new index
			currentIndex = randomIndex; // store the random index here
			
			// Enable random object
			objectPool[currentIndex].SetActive(true);

            // Uses loadProgress, which is still 0 on a first load because the coroutine hasn't
            // updated it yet.
            progressBar.transform.localScale = new Vector3(progressBar.transform.localScale.x, loadProgress, progressBar.transform.localScale.z);
            ptext.GetComponent<Text>().text = "Loading... " + loadProgress + "%";
            // Alpha comes from PingPong of the current time, read once here, so it lands between 0
            // and 1 but is not animated by this call.
            loadingText.color = new Color(loadingText.color.r, loadingText.color.g, loadingText.color.b, Mathf.PingPong(Time.time, 1));
        }
    }                                             

    IEnumerator LoadNewScene(string worldLevel)
	{
        yield return new WaitForSeconds(3);
        // The argument is appended to "Level", so Selectlevel("1.5") loads the scene named
        // Level1.5.
        AsyncOperation async = Application.LoadLevelAsync("Level"+ worldLevel);

        while (!async.isDone)
		{
		
			// Example: progress 0.45 gives 45, shown as "Loading... 45%", while the bar's height
			// scale takes the raw 0.45.
			loadProgress = (int)(async.progress * 100);

			
		
			ptext.GetComponent<Text> ().text = "Loading... " + loadProgress + "%";
			progressBar.transform.localScale = new Vector3 (progressBar.transform.localScale.x, async.progress, progressBar.transform.localScale.z);
			yield return null;

		}
	}
	
	
	
	void Update () {
		
		// Escape quits the application; in the editor Application.Quit has no effect.
		if(Input.GetKeyDown(KeyCode.Escape)) Application.Quit();
	}
	
	void CheckLockedLevels(){
	
		
			for(int i=1;i<LockLevel.levels;i++){
				
				// Keys combine world and level. For world 1 and i = 2 this reads "level1:2stars",
				// then checks "level1:3" and hides LockedLevel3 when it is 1. Since i starts at 1,
				// level 1 itself is never looked up.
				stars=PlayerPrefs.GetInt("level"+ worldIndex.ToString()+":"+i.ToString()+"stars");
				levelIndex=i+1;
				if(PlayerPrefs.GetInt("level"+ worldIndex.ToString()+":"+levelIndex.ToString())==1){
					
					// GameObject.Find returns only active objects and returns null otherwise, so a
					// lock object that is already hidden or missing is skipped.
					GameObject lockedLevel = GameObject.Find("LockedLevel"+(i+1));
					if(lockedLevel != null) lockedLevel.SetActive(false);
					
					Debug.Log("Unlocked");
				}else{
					Debug.Log("Locked");
				}
				
				// This test repeats on every pass. When level1.6 is 1, objects named Pack2 to
				// Pack4 must be active, or Find returns null and the button lookup throws.
				if(PlayerPrefs.GetInt("level1.6")==1){
					
					GameObject.Find("Pack2").GetComponent<Button>().interactable = true;
					GameObject.Find("Pack3").GetComponent<Button>().interactable = true;
					GameObject.Find("Pack4").GetComponent<Button>().interactable = true;
					Debug.Log("Pack2On");
				}
			}
		HideLevelScreens();
	
	}
	
	public void RestoreDefaults(){
		PlayerPrefs.DeleteAll();
		
		for(int i=1;i<LockLevel.levels;i++){
			// Expects active objects named Level2 up to Level{LockLevel.levels}, since Find skips
			// inactive ones.
			GameObject.Find("Level"+(i+1)).GetComponent<Button>().interactable = false;
			Debug.Log("Restored");
		}		
		
	}
	
	/// <summary>
	/// Sets back, home and arrows the opposite way from LevelSelector.SwitchMenu and brings
	/// LevelStage back.
	/// </summary>
	public void BackLevel(){
		
		
		LevelStage.gameObject.SetActive(true);
		LevelPack5.gameObject.SetActive(false);
		LevelPack6.gameObject.SetActive(false);
		BackButton.gameObject.SetActive(false);
		HomeButton.gameObject.SetActive(true);
        Arrow1.gameObject.SetActive(true);
        Arrow2.gameObject.SetActive(true);
    }
    public void HomeGo()
    {
        Application.LoadLevel("MainMenu");
    }
    
    	public void nextsateglevel_1(){
		
		Application.LoadLevel("Level1.11");
		
	}
    	public void nextsateglevel_2(){
		
		Application.LoadLevel("Level1.12");
		
	}
    	public void nextsateglevel_3(){
		
		Application.LoadLevel("Level1.13");
		
	}
	
}
