using UnityEngine;

/// <summary>
/// Trigger zone that halts the hero when it enters.
/// </summary>
public class stopShivaji : MonoBehaviour
{
  private Controls player;

  // Start is called before the first frame update
  void Start ()
  {
    player = FindObjectOfType<Controls> ();


  }

  // Update is called once per frame
  void Update ()
  {

  }

  void OnTriggerEnter2D (Collider2D other)
  {


    if (other.tag == "Player")
    {
      // Sets the static move value to 0; nothing shown here sets it back.
      Controls.move = 0;

      

    }
  }



}
