using UnityEngine;

public class HurtPlayer : MonoBehaviour
{
    private LevelManager thelevelManager;
    public int damageToGive;
    // Use this for initialization
    void Start()
    {
        // The first LevelManager in the scene receives all damage from this hazard.
        thelevelManager = FindObjectOfType<LevelManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // damageToGive is applied once per trigger entry, not while overlapping.
        if (col.tag == "Player")
        {
            thelevelManager.HurtPlayer(damageToGive);
        }
    }
}
