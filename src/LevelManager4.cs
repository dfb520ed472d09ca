using UnityEngine;

/// <summary>
/// Health and respawn for the Controls5 hero: damage comes off healthCount, and when it runs out
/// the hero starts again at the last checkpoint with full health a second later.
/// </summary>
public class LevelManager4 : MonoBehaviour
{
    public int maxHealth;
    public int healthCount;
    private Controls5 thePlayer;

    void Start()
    {
        thePlayer = FindObjectOfType<Controls5>();
        // The start is the respawn point until the hero reaches a Checkpoint.
        thePlayer.respawnPosition = thePlayer.transform.position;
        healthCount = maxHealth;
    }

    public void Respawn()
    {
        thePlayer.transform.position = thePlayer.respawnPosition;
        healthCount = maxHealth;
        // A new life, as Controls5.Start begins one.
        Controls5.isDead = false;
        thePlayer.rb.simulated = true;
    }

    public void HurtPlayer(int damageToTake)
    {
        healthCount -= damageToTake;
        if (healthCount <= 0)
        {
            // A moment later, so that the hero comes back after an enemy's PlayerHit1 whether the
            // enemy calls it before or after this.
            Invoke("Respawn", 1f);
        }
        else
        {
            thePlayer.knockbackPlayer();
        }
    }
}
