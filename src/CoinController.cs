using UnityEngine;

/// <summary>
/// A coin: the Player's touch adds its value to the coins picked up and one to the hero's crystals,
/// and the coin disappears.
/// </summary>
public class CoinController : MonoBehaviour
{
    public static int coinCount;
    public int coinValue = 1;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            coinCount += coinValue;
            other.GetComponent<Controls>().crystals++;
            Destroy(gameObject);
        }
    }
}
