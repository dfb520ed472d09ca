using UnityEngine;

public static partial class Scenes
{
    /// <summary>Tanaji's climb: he falls onto the ground below and climbs past a trap.</summary>
    static void Tanaji()
    {
        HitCollider(Climber<Controls2>(1f, 2f).gameObject);
        Obj("Touch").Add<Touch2>();
        Obj("LevelManager").Add<LevelManager2>(m => m.maxHealth = 3);
        var ground = Obj("Ground", y: -2f, tag: "Ground");
        ground.layer = 8;
        ground.Add<Collider2D>(c => c.size = new Vector2(20f, 1f));
        var trap = Zone("Trap", 4f, "Enemy", true);
        trap.Add<Trap_objcet1>(t => { t.damageToGive = 1; t.EndSound = trap.GetComponent<AudioSource>(); });
    }
}
