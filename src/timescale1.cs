using UnityEngine;

/// <summary>
/// Speeds up this scene by about 9 percent.
/// </summary>
public class timescale1 : MonoBehaviour
{
  // Start is called before the first frame update
  void Start ()
  {
    // timeScale is global and persists across scene loads until another script resets it.
    Time.timeScale = 1.09f;
  }
}
