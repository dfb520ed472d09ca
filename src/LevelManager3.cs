using UnityEngine;

/// <summary>
/// Respawn for the Controls3 hero, whose enemies never hurt it: it starts again at the last
/// checkpoint.
/// </summary>
public class LevelManager3 : MonoBehaviour
{
    private Controls3 thePlayer;

    void Start()
    {
        thePlayer = FindObjectOfType<Controls3>();
        // The start is the respawn point until the hero reaches a Checkpoint.
        thePlayer.respawnPosition = thePlayer.transform.position;
    }

    public void Respawn()
    {
        thePlayer.transform.position = thePlayer.respawnPosition;
    }
}
