/*
 * Drives the archery and runner levels through the host's text commands, checking bow aim, arrow
 * and target pooling, target spawning, sliding, jumping and the Controls6 mover. Each test loads a
 * level, runs a counted number of frames and reads back transforms, rigidbody velocities, Spine
 * animation names, or the pooler's private list through reflection. The frame counts fit 60 frames
 * a second: the spawner's 175 frames come before its 3 s and 185 after. Along turns an angle into
 * a vector, and Near compares vectors to within a thousandth.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Spine.Unity;
using UnityEngine;
using Xunit;

public class ArcheryTests : GameTest
{
    // The camera shows 48 screen pixels a unit around (400, 240): the single bow stands at
    // (160, 336), the triple bow at (160, 216).
    static void Drag(int x, int y) => Run("mouse 160 336", "press", "frames 1", $"mouse {x} {y}", "frames 1");

    /// <summary>
    /// Arrows and targets carry a 3D Rigidbody, so their flight is checked through its velocity.
    /// </summary>
    static Vector3 Velocity(Transform t) => t.GetComponent<Rigidbody>().velocity;
    /// <summary>
    /// Builds a vector in the XY plane from degrees and a length: Along(26.565, 25) is about
    /// (22.36, 11.18, 0).
    /// </summary>
    static Vector3 Along(float degrees, float size) => new Vector3((float)Math.Cos(degrees * Math.PI / 180), (float)Math.Sin(degrees * Math.PI / 180), 0f) * size;
    /// <summary>
    /// Compares the length of the difference, so each component must match to well under a
    /// thousandth; on failure the message shows both vectors.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 1e-3f, $"{expected} != {actual}");

    [Fact]
    public void BowsAimAndShootOnReleaseThenLoadAgainAQuarterSecondLater()
    {
        Load("Level5.1", 2);
        var flying = Find("ArrowManager").transform;
        // The drag ends 72 pixels, 1.5 units, left of the single bow, so it aims at 0 degrees with
        // pull 0.5. The triple bow takes the same touch.
        Drag(88, 336);
        // Holding the drag shoots nothing; arrows come under this parent only on release.
        Assert.Equal(0, flying.childCount);
        Run("release", "frames 1");
        // One arrow from the single bow, then three from the triple bow, 5 degrees apart about its
        // aim from 2.5 units below the touch (-59.04 degrees, pull 2.915 / 3).
        Assert.Equal(4, flying.childCount);
        // Child 0 is the single bow's arrow; with the level aim it flies at 25 × 0.5 = 12.5 along
        // x.
        Assert.True(Velocity(flying.GetChild(0)).x > 0f);
        for (int i = 1; i <= 3; i++)
            Near(Along(-59.036f + 5 * (i - 2), 25f * 0.97183f), Velocity(flying.GetChild(i)));
        // A drag and release before the next load shoots nothing again.
        Drag(88, 300);
        Run("release", "frames 1");
        // Child 0 still has the first shot's 12.5, so the second release neither added an arrow
        // nor touched the old one.
        Assert.Equal(12.5f, Velocity(flying.GetChild(0)).x, 3);
        // Child 3, the -54.036 degree arrow, also keeps its first velocity.
        Assert.Equal(Along(-54.036f, 25f * 0.97183f).x, Velocity(flying.GetChild(3)).x, 3);
        // Counting from the first release's frame, this makes 15 frames, a quarter second, and the
        // single bow has not reloaded yet.
        Run("frames 11");
        Assert.Equal(99, Get<SingleArrow>("SingleBow").arrows);
        // Two frames later, 17 in all, the reload has come and taken one more from the single
        // bow's count.
        Run("frames 2");
        Assert.Equal(98, Get<SingleArrow>("SingleBow").arrows);
        Assert.Equal(94, Get<TripleArrow>("TripleBow").arrows);
    }

    [Fact]
    public void SpawnerPutsAPooledTargetEverySpawnTimeThatGoesBackAfterItsTime()
    {
        Load("Level5.1");
        var spawner = Find("TargetSpawner").transform;
        // Targets come at 3 s and 6 s; the first goes back to the pool 30 s after it came.
        Run("frames 175");
        Assert.Equal(0, spawner.childCount);
        // At 185 frames, 3.08 s, the first target is there at the spawner's own position.
        Run("frames 10");
        var target = spawner.GetChild(0);
        Assert.Equal(spawner.position, target.position);
        // At 365 frames, 6.08 s, the second target has joined.
        Run("frames 180");
        Assert.Equal(2, spawner.childCount);
        // At 1805 frames, 30.08 s, the first target has been out only 27.08 s, so it is still
        // active.
        Run("frames 1440");
        Assert.True(target.gameObject.activeSelf);
        // At 1985 frames it has been out 30.08 s. It is back under the pooler, inactive and
        // kinematic.
        Run("frames 180");
        Assert.False(target.gameObject.activeSelf);
        Assert.Same(ObjectsPooler.instance.transform, target.parent);
        Assert.True(target.GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void HeroRunsSlidesOnTheSlopeRunsAgainOnGroundAndJumpsWhileControls6Moves()
    {
        Load("Level6.1", 60);
        var hero = Get<SkeletonAnimation>("Hero");
        Assert.Equal("G RUN", hero.state.GetCurrent(0).animationName);
        // The hero runs at exactly 10 units a second along x.
        Assert.Equal(10f, Get<Rigidbody2D>("Hero").velocity.x);
        Run("frames 120");
        Assert.Equal("G SLIDE", hero.state.GetCurrent(0).animationName);
        Run("frames 60");
        Assert.Equal("G RUN", hero.state.GetCurrent(0).animationName);
        Run("click Hero Jump", "frames 10");
        Assert.Equal("G JUMP", hero.state.GetCurrent(0).animationName);
        Assert.True(hero.transform.position.y > 2f);

        var mover = Get<Rigidbody2D>("Mover");
        // The left arrow key gives the Mover -5 along x. Setting moveright directly gives +5 on
        // the next frame.
        Run("key LeftArrow", "frames 1");
        Assert.Equal(-5f, mover.velocity.x);
        Get<Controls6>("Mover").moveright = true;
        Run("frames 1");
        Assert.Equal(5f, mover.velocity.x);
    }

    [Fact]
    public void SingleBowAimIsHeldBetweenMinusSixtyAndThirtyDegrees()
    {
        Load("Level5.1", 2);
        var bow = Find("SingleBow").transform;
        // The drag ends 1 unit left of and 2 units below the bow, which would aim at atan2(2, 1) =
        // 63.4 degrees; the bow stops at 30.
        Drag(112, 240);
        Assert.Equal(30f, bow.eulerAngles.z, 2);
        // 1 unit right and 2 above would aim at -116.6 degrees. The bow stops at -60, which
        // eulerAngles reports as 300.
        Run("mouse 208 432", "frames 1");
        Assert.Equal(300f, bow.eulerAngles.z, 2);
    }

    [Theory]
    [InlineData(88, 336, 0.5f, 0f)]
    [InlineData(16, 264, 1f, 26.565f)]
    public void PullIsTheDragOverThreeUnitsUpToOneAndShootsWithTwentyFiveTimesItAlongTheBow(int x, int y, float length, float angle)
    {
        Load("Level5.1", 2);
        Drag(x, y);
        // The string's middle point moves back along the bow's local x by the pull; at rest it
        // sits at (-0.44, -0.06).
        Near(new Vector3(-0.44f - length, -0.06f, 0f), Get<LineRenderer>("SingleBowString").positions[1]);
        var arrow = Find("SingleBow").transform.GetChild(1);
        // The loaded arrow stays 0.11 behind the string point and moves with it.
        Assert.Equal(-0.55f - length, arrow.localPosition.x, 4);
        Run("release", "frames 1");
        // Speed is 25 times the pull: 12.5 for the half pull, 25 for the full one.
        Near(Along(angle, 25f * length), Velocity(arrow));
        Assert.Equal(new Vector3(-0.44f, -0.06f, 0f), Get<LineRenderer>("SingleBowString").positions[1]);
    }

    [Fact]
    public void ShotArrowFacesItsFlightAndGoesBackToThePoolStillAfterThreeSeconds()
    {
        Load("Level5.1", 2);
        var arrow = Find("SingleBow").transform.GetChild(1);
        Drag(16, 264);
        Run("release", "frames 30");
        var v = Velocity(arrow);
        // Thirty frames into its flight, the arrow's z angle matches the direction of its
        // velocity.
        Assert.Equal((float)(Math.Atan2(v.y, v.x) * 180 / Math.PI), arrow.eulerAngles.z, 2);
        // That makes 182 frames after the release, just over three seconds.
        Run("frames 152");
        Assert.False(arrow.gameObject.activeSelf);
        Assert.Same(ObjectsPooler.instance.transform, arrow.parent);
        Assert.Equal(Vector3.zero, Velocity(arrow));
        Assert.True(arrow.GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void PoolHandsOutAnInactiveCopyAndGrowsOnlyForWillGrow()
    {
        Load("Level5.1", 2);
        var pool = ObjectsPooler.instance;
        // The list is private, so reflection reads it to count the copies and find an idle one.
        var list = (List<GameObject>)typeof(ObjectsPooler).GetField("pooledObjectList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pool);
        GameObject Take(string name) => pool.InstantiatePooledObject(name, Vector3.zero, Quaternion.identity);
        int count = list.Count;
        // Copies carry Unity's "(Clone)" suffix, while requests use the prefab name.
        var idle = list.Find(g => !g.activeSelf && g.name == "Mavla Arrow(Clone)");
        // A take hands back an existing idle copy rather than making one.
        Assert.Same(idle, Take("Mavla Arrow"));
        // Three more takes still fit in idle arrows, so the list keeps its size.
        for (int i = 0; i < 3; i++) Take("Mavla Arrow");
        Assert.Equal(count, list.Count);
        // With no idle arrow left, the fifth take appends a new copy at the end.
        var grown = Take("Mavla Arrow");
        Assert.Same(list[count], grown);
        // Targets do not grow. Eleven takes use the idle ones, the twelfth throws, and the list
        // stays at one over its first size, the added arrow.
        for (int i = 0; i < 11; i++) Take("Target");
        Assert.Throws<NullReferenceException>(() => Take("Target"));
        Assert.Equal(count + 1, list.Count);
    }

    [Fact]
    public void DoubleJumpPushesOnceInTheAirAndAgainOnlyAfterLanding()
    {
        Load("Level6.1", 60);
        var body = Get<Rigidbody2D>("Hero");
        Run("click Hero Jump");
        // A jump from the ground sets the rising speed to 14.
        Assert.Equal(14f, body.velocity.y, 3);
        // The double jump adds the jump force to the rising speed, once.
        Run("frames 6", "click Hero Jump");
        float vy = body.velocity.y;
        // Six frames up, adding the force again lifts the speed above 20.
        Assert.True(vy > 20f);
        // A third press with no frame between leaves the speed unchanged.
        Run("click Hero Jump");
        Assert.Equal(vy, body.velocity.y);
        // 400 frames, over six seconds, let the hero land, and the next press is a ground jump at
        // 14 again.
        Run("frames 400", "click Hero Jump");
        Assert.Equal(14f, body.velocity.y, 3);
    }
}
