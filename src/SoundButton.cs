/*
 * Toggles audio on and off from one UI button, shows the matching icon and saves the state under
 * SoundBoolean, where 0 means on and 1 means off. The enemy and input scripts read that key before
 * playing effects. A countdown blocks a press that comes too soon after the last toggle.
 */
using UnityEngine;

using UnityEngine.UI;

public class SoundButton : MonoBehaviour
{
    int numberOfTouch;
    public GameObject SoundOff;
    public GameObject SoundOn;
	/// <summary>
	/// Starts at 1, so the button is locked for roughly the first ten frames after load.
	/// </summary>
	float pressCooldown = 1.0f;
    // Start is called before the first frame update
    void Start()
    {
        // A missing key reads as 0, so a first launch starts with sound on.
        if (PlayerPrefs.GetInt("SoundBoolean")==0)
        {
            numberOfTouch = 0;
            this.gameObject.GetComponent<AudioSource>().Play();
            SoundOn.SetActive(true);
            SoundOff.SetActive(false);
        }
        if (PlayerPrefs.GetInt("SoundBoolean") == 1)
        {
            numberOfTouch = 1;
            this.gameObject.GetComponent<AudioSource>().Stop();
            SoundOn.SetActive(false);
            SoundOff.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Drops by 0.1 per frame rather than per second, so the lockout length depends on frame
        // rate.
        if (pressCooldown >= 0f)
            pressCooldown -= 0.1f;
    }
    public void SoundFunButton()
    {
        // Resetting pressCooldown makes the second check fail, so one press cannot toggle back.
        if (pressCooldown <=0f&&numberOfTouch ==0)
        {
			pressCooldown=1f;
			numberOfTouch =1;

            this.gameObject.GetComponent<AudioSource>().Stop();
            SoundOn.SetActive(false);
            SoundOff.SetActive(true);
            PlayerPrefs.SetInt("SoundBoolean", 1);
            PlayerPrefs.Save();
        }

        if (pressCooldown <= 0f && numberOfTouch == 1)
        {
            this.gameObject.GetComponent<AudioSource>().Play();
			pressCooldown=1f;
			numberOfTouch =0;
            SoundOn.SetActive(true);
            SoundOff.SetActive(false);
            PlayerPrefs.SetInt("SoundBoolean", 0);
            PlayerPrefs.Save();
        }
       

    }
}
