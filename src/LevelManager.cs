using UnityEngine;

/// <summary>
/// Health and respawn for the runner hero. The hero's fuel is its health: damage burns fuel, and
/// when none is left the hero starts again at the last checkpoint with a full tank.
/// </summary>
public class LevelManager : MonoBehaviour
{
    public int maxHealth;
    private Controls thePlayer;

    void Start()
    {
        thePlayer = FindObjectOfType<Controls>();
        // The start is the respawn point until the hero reaches a Checkpoint.
        thePlayer.respawnPosition = thePlayer.transform.position;
    }

    public void Respawn()
    {
        thePlayer.transform.position = thePlayer.respawnPosition;
        Controls.yakit = maxHealth;
    }

    public void HurtPlayer(int damageToTake)
    {
        Controls.yakit -= damageToTake;
        if (Controls.yakit <= 0)
        {
            Respawn();
        }
        else
        {
            thePlayer.knockbackPlayer();
        }
    }
}
