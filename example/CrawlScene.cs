using Spine.Unity;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The hero of the climbing levels at (0, 0), tagged Player: a body, a Spine skeleton and its
    /// Controls script, which keeps the feet that the ground test reads, the rain and the help page.
    /// The three Controls scripts have these fields under the same names.
    /// </summary>
    static T Climber<T>(float gravity, float speed) where T : MonoBehaviour, new()
    {
        var hero = Obj("Hero", tag: "Player");
        hero.Add<Rigidbody2D>(r => r.gravityScale = gravity);
        hero.Add<Collider2D>(c => c.size = new Vector2(1f, 2f));
        hero.Add<SkeletonAnimation>();
        var controls = hero.Add<T>();
        var values = new (string, object)[]
        {
            ("movespeed", speed), ("jumpheight", 5f), ("knockbackForce", 3f), ("knockbackLength", 0.5f),
            ("groundCheck", Obj("GroundCheck", hero, 0f, -1f).transform), ("groundCheckRadius", 0.2f), ("whatIsGround", (LayerMask)(1 << 8)),
            ("rain", Obj("Rain").Add<ParticleRenderer>()), ("howtoPageLoad", Obj("HelpPage")),
        };
        foreach (var (field, value) in values) Set(controls, field, value);
        return controls;
    }

    /// <summary>The hero's child collider that traps and goals react to.</summary>
    static void HitCollider(GameObject hero) =>
        Obj("Hit", hero, tag: "PlayerEnmmyhit").Add<Collider2D>(c => c.isTrigger = true);

    /// <summary>A trigger zone, with a sound source when the script plays one.</summary>
    static GameObject Zone(string name, float y, string tag = "Untagged", bool sound = false)
    {
        var g = Obj(name, y: y, tag: tag);
        g.Add<Collider2D>(c => { c.isTrigger = true; c.size = new Vector2(6f, 1f); });
        if (sound) g.Add<AudioSource>();
        return g;
    }

    /// <summary>The crawl up the fort wall: a trap, the ghorpad's panels, a checkpoint and the goal at the top.</summary>
    static void Crawl()
    {
        var hero = Climber<Controls1>(0f, 2f).gameObject;
        HitCollider(hero);
        Obj("Touch").Add<Touch1>();
        Obj("LevelManager").Add<LevelManager1>(m => m.maxHealth = 3);

        // Tagged Enemy as well: the hero's body plays its hit on it, its hit collider takes the damage.
        var trap = Zone("Trap", 4f, "Enemy", true);
        trap.Add<Trap_objcet>(t => { t.damageToGive = 1; t.EndSound = trap.GetComponent<AudioSource>(); });
        var ghorpad = Zone("Ghorpad", 8f, sound: true);
        ghorpad.Add<GhorpadObjectHitActivate>(g =>
        {
            g.bling = ghorpad.GetComponent<AudioSource>();
            g.ObjectPanel1 = Obj("GhorpadPanel1");
            g.ObjectPanel2 = Obj("GhorpadPanel2");
            g.ObjectPanel3 = Obj("GhorpadPanel3");
            g.DeObjectPanel4 = Obj("WallPanel4");
            g.DeObjectPanel5 = Obj("WallPanel5");
        });
        Zone("Checkpoint", 10f, "Checkpoint");
        Zone("KillPlane", -6f, "KillPlane");
        var goal = Zone("Goal", 30f, sound: true);
        goal.Add<Goal2>(g => { g.Levelup = Obj("Levelup"); g.winSound = goal.GetComponent<AudioSource>(); });
    }
}
