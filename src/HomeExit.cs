using UnityEngine;

public class HomeExit : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void HomeExitPage()
    {
        // timeScale is left unchanged, so it must already be running when this is pressed.
        Application.LoadLevel("World");
    }
}
