using UnityEngine;

/// <summary>
/// Health and respawn for the Controls2 hero: damage comes off healthCount, and when it runs out
/// the hero starts again at the last checkpoint with full health.
/// </summary>
public class LevelManager2 : MonoBehaviour
{
    public int maxHealth;
    public int healthCount;
    private Controls2 thePlayer;

    void Start()
    {
        thePlayer = FindObjectOfType<Controls2>();
        // The start is the respawn point until the hero reaches a Checkpoint.
        thePlayer.respawnPosition = thePlayer.transform.position;
        healthCount = maxHealth;
    }

    public void Respawn()
    {
        thePlayer.transform.position = thePlayer.respawnPosition;
        healthCount = maxHealth;
    }

    public void HurtPlayer(int damageToTake)
    {
        healthCount -= damageToTake;
        if (healthCount <= 0)
        {
            Respawn();
        }
        else
        {
            thePlayer.knockbackPlayer();
        }
    }
}
