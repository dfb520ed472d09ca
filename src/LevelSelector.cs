/*
 * Button handlers that bring up LevelSelectionPanel and hide other panels and navigation buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelector : MonoBehaviour {




    public GameObject LevelSelectionPanel;
	public GameObject PanelToHide;
    public GameObject PanelToHide1;
    public GameObject PanelToHide2;
    public GameObject PanelToHide3;
	public GameObject PanelToHide4;
	public GameObject PanelToHide5;
	public GameObject BackButton;
	public GameObject HomeButton;
    public GameObject Arrow1;
    public GameObject Arrow2;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void SwitchMenu()
	{ 
		// Acts only while the panel is hidden, so a second click while it is open changes nothing.
		// LevelSelectScript.BackLevel sets back, home and arrows the other way.
		if(!LevelSelectionPanel.activeInHierarchy){
			
		LevelSelectionPanel.gameObject.SetActive(true);

		PanelToHide.gameObject.SetActive(false);
		BackButton.gameObject.SetActive(true);
		HomeButton.gameObject.SetActive(false);
        Arrow1.gameObject.SetActive(false);
        Arrow2.gameObject.SetActive(false);
        }
	}
	public void BackToGameplaySelection()
	{ 
		// Same guard as SwitchMenu, but here five panels and both back and home are hidden, and
		// the arrows are left as they are.
		if(!LevelSelectionPanel.activeInHierarchy){
			
			LevelSelectionPanel.gameObject.SetActive(true);
			PanelToHide1.gameObject.SetActive(false);
			PanelToHide2.gameObject.SetActive(false);
			PanelToHide3.gameObject.SetActive(false);
			PanelToHide4.gameObject.SetActive(false);
			PanelToHide5.gameObject.SetActive(false);
			BackButton.gameObject.SetActive(false);
			HomeButton.gameObject.SetActive(false);
		}
	}
}
