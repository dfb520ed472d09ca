using UnityEngine;

/// <summary>
/// The hero's bullets for attack 2. The level's count is set in Awake, before Controls.Start reads it.
/// </summary>
public class BulletController : MonoBehaviour
{
    public static int bulletCount;
    public int bullets;

    void Awake()
    {
        bulletCount = bullets;
    }
}
