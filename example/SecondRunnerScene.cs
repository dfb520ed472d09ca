using Spine.Unity;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The second runner: the hero falls onto a long Ground and runs right over a raised Slope;
    /// an object moved by Controls6 stands behind him.
    /// </summary>
    static void SecondRunner()
    {
        const int groundLayer = 8;
        var ground = Obj("Ground", x: 490f, y: -1.5f, tag: "Ground");
        ground.layer = groundLayer;
        ground.Add<Collider2D>(c => c.size = new Vector2(1000f, 4f));
        var slope = Obj("Slope", x: 30f, y: 0.2f, tag: "Slope");
        slope.layer = groundLayer;
        slope.Add<Collider2D>(c => c.size = new Vector2(10f, 1f));

        var hero = Obj("Hero", x: 0f, y: 3f, tag: "Player");
        hero.Add<Rigidbody2D>();
        hero.Add<Collider2D>(c => c.size = new Vector2(1f, 2f));
        hero.Add<SkeletonAnimation>();
        var feet = Obj("GroundCheck", hero, 0f, 2f);
        hero.Add<playerS>(p => { p.groundCheck = feet.transform; p.whatIsGround = 1 << groundLayer; });

        var mover = Obj("Mover", x: -3f, y: 1.5f);
        mover.Add<Rigidbody2D>();
        mover.Add<Collider2D>();
        mover.Add<Controls6>(c => c.movespeed = 5f);
    }
}
