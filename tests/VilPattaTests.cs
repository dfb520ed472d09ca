/*
 * Tests load named scenes, drive them through Run with scripted commands (trigger entries, held
 * and released keys, button clicks, frame advances), then assert on scene objects, PlayerPrefs,
 * Time.timeScale, static and instance fields of Controls5, and current Spine animations. The
 * helpers at the top read hero state and scene contents. The cases cover level unlocking through
 * the win and lose screens, hero movement and attacks, enemy hits and removal, info zones,
 * spawners, and death and respawn timing.
 */
using System.Linq;
using Spine.Unity;
using UnityEngine;
using Xunit;

public class VilPattaTests : GameTest
{
    static Controls5 Hero => Get<Controls5>("Hero");
    static Vector3 HeroAt => Find("Hero").transform.position;
    /// <summary>
    /// The null-conditional gives null instead of throwing when the track has no current entry.
    /// </summary>
    static string Animation(string name, int track = 0) => Get<SkeletonAnimation>(name).state.GetCurrent(track)?.animationName;
    /// <summary>
    /// Counts by exact name, so spawned copies are matched as "Name(Clone)"; Unity's
    /// FindObjectsOfType skips inactive objects, so hidden copies are not counted.
    /// </summary>
    static int Count(string name) => Object.FindObjectsOfType<Transform>().Count(t => t.name == name);
    /// <summary>
    /// True only when all three movement buttons are active; any one hidden makes it false.
    /// </summary>
    static bool GoShown => new[] { "LeftButton", "RightButton", "JumpButton" }.All(n => Find(n).activeSelf);

    [Fact]
    public void WinAndLoseScreensComeByPlayThenUnlockRetryAndLeave()
    {
        Load("Level2Final");
        Assert.False(Find("WinScreen").activeSelf);
        Run("enter EndZone Hero");
        Assert.True(Find("WinScreen").activeSelf);
        // The third click argument is the target scene, and the unlocked key follows it (see the
        // Level7Final case below).
        Run("click WinScreen WinScreenNextLevel Level3Final");
        Assert.Equal("Level3Final", Engine.activeScene);
        Assert.Equal(1, PlayerPrefs.GetInt("level3"));
        Assert.Equal(3, PlayerPrefs.GetInt("currentlevel"));
        // Leaving for the menu from Level3Final unlocks level4, the level after the active one,
        // not a key taken from an argument.
        Run("enter EndZone Hero", "click WinScreen WinScreenMainMenu MainMenu");
        Assert.Equal("MainMenu", Engine.activeScene);
        Assert.Equal(1, PlayerPrefs.GetInt("level4"));
        Load("Level3Final");
        Run("enter Hero HitOverTrap", "frames 40");
        Assert.True(Find("LoseScreen").activeSelf);
        var hero = Find("Hero");
        Run("click LoseScreen LooseScreenRetry Level3Final");
        Assert.Equal("Level3Final", Engine.activeScene);
        // A different Hero instance shows the retry reloaded the scene rather than reusing the old
        // objects.
        Assert.NotSame(hero, Find("Hero"));
        Run("frames 5", "key L", "frames 30");
        Assert.True(HeroAt.x > 1f);
    }

    [Fact]
    public void HeroMovesJumpsAttacksDiesRespawnsAndPauses()
    {
        Load("Level1Final", 10);
        Run("key L", "frames 30", "unkey L", "frames 2");
        // Worked numbers: 30 frames of L reach x ≈ 2.5, then 12 frames of J come back to 1.5, and
        // the scale sign flips with the direction.
        Assert.Equal(2.5f, HeroAt.x, 1);
        Assert.True(Find("Hero").transform.localScale.x < 0);
        Run("key J", "frames 12", "unkey J", "frames 2");
        Assert.Equal(1.5f, HeroAt.x, 1);
        Assert.True(Find("Hero").transform.localScale.x > 0);
        // The left arrow moves the hero only while it is held.
        Run("key LeftArrow", "frames 12", "unkey LeftArrow", "frames 12");
        // 12 held frames move one unit from 1.5 to 0.5, and the 12 frames after release add
        // nothing.
        Assert.Equal(0.5f, HeroAt.x, 1);
        Run("key I", "frames 20", "unkey I");
        Assert.True(HeroAt.y > 2f);
        Run("frames 120", "key K", "frames 2");
        Assert.Equal("Vil patta attack", Animation("Hero"));
        Assert.False(Find("AttackButton").activeSelf);
        Assert.True(Get<AudioSource>("Touch").isPlaying);
        Run("enter Hero Checkpoint");
        // Called directly rather than through a trigger; the movement buttons hide two frames
        // later.
        Controls5.PlayerHit1();
        Run("frames 2");
        Assert.False(GoShown);
        Run("enter Hero KillPlane", "frames 2");
        // The kill plane puts the hero exactly on the checkpoint last entered and brings the
        // buttons back.
        Assert.Equal(Find("Checkpoint").transform.position, HeroAt);
        Assert.True(GoShown);
        Run("click Hero GamePauseStop");
        // Pausing stops time entirely, and playing restores a scale of exactly 1.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Find("PausePage").activeSelf);
        Run("click Hero GamePausePlay");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Find("PausePage").activeSelf);
    }

    [Fact]
    public void EnemiesHurtTheHeroAndFallToItsStrike()
    {
        Load("Level1Final", 2);
        Run("enter villanBat1PL1 Enmmyhit", "frames 2");
        Assert.True(Controls5.isDead);
        // The bat's hit leaves healthCount at 2 and plays its attack on track 1 while the hero
        // plays its hit animation.
        Assert.Equal(2, Get<LevelManager4>("LevelManager").healthCount);
        Assert.Equal("Attack", Animation("villanBat1PL1", 1));
        Assert.Equal("Vil patta hit", Animation("Hero"));
        Run("key K", "frames 2", "enter villanEndPL playerhit");
        Assert.Equal("Vil sword hit", Animation("villanEndPL"));
        Assert.True(Get<AudioSource>("villanEndPL").isPlaying);
        // A struck enemy loses its collider and both scripts, which is why its x stays fixed over
        // the next 110 frames.
        Assert.False(Get<Collider2D>("villanEndPL").enabled);
        Assert.False(Get<EnmmyMoveLeft>("villanEndPL").enabled);
        Assert.False(Get<villanbaji1PL>("villanEndPL").enabled);
        float x = Find("villanEndPL").transform.position.x;
        Run("frames 110");
        Assert.Equal(x, Find("villanEndPL").transform.position.x);
        Run("frames 5");
        // The enemy is gone between 110 and 115 frames after the strike.
        Assert.Null(Find("villanEndPL"));
        // villan1PL's lethal hit: it hurts through LevelManager4 before PlayerHit1 kills.
        Run("enter Hero Checkpoint", "enter Enmmyhit villan1PL", "enter Enmmyhit villan1PL", "frames 62");
        Assert.False(Controls5.isDead);
        Assert.Equal(Find("Checkpoint").transform.position, HeroAt);
        Run("key L", "frames 10");
        // Input works again after the respawn, moving the hero past the checkpoint.
        Assert.True(HeroAt.x > Find("Checkpoint").transform.position.x);
    }

    [Fact]
    public void InfoZonesShowAndHideTheirPanelsOnTheHerosTouch()
    {
        Load("Level1Final");
        Assert.False(Find("InfoPanel").activeSelf);
        Assert.True(Find("HintPanel").activeSelf);
        Run("enter InfoZone villanRunPL");
        // Only the hero opens the info panel; another object entering the zone leaves it hidden.
        Assert.False(Find("InfoPanel").activeSelf);
        Run("enter InfoZone Hero", "enter HintZone Hero");
        Assert.True(Find("InfoPanel").activeSelf);
        Assert.False(Find("HintPanel").activeSelf);
        Assert.True(Get<AudioSource>("Bling").isPlaying);
    }

    [Fact]
    public void SpawnersSendEnemiesThatWalkLeft()
    {
        Load("Level1Final", 170);
        Assert.Equal(0, Count("RunEnemy(Clone)"));
        Run("frames 20");
        Assert.Equal(1, Count("RunEnemy(Clone)"));
        float x = Find("RunEnemy(Clone)").transform.position.x;
        Run("frames 60");
        // Worked numbers: over 60 frames the runner moves 3 units left, checked to two decimals.
        Assert.Equal(x - 3f, Find("RunEnemy(Clone)").transform.position.x, 2);
        Assert.Equal(0, Count("BatEnemy(Clone)"));
        Run("frames 240");
        // A second runner appears by 260 frames after the first check, while bats appear later,
        // between 420 and 740 frames.
        Assert.Equal(2, Count("RunEnemy(Clone)"));
        Run("frames 100");
        Assert.True(Count("BatEnemy(Clone)") <= 1);
        Run("frames 320");
        Assert.True(Count("BatEnemy(Clone)") >= 1);
    }

    [Fact]
    public void NextLevelKeysFollowTheArgumentAndMenuKeysTheLevelAfterTheActiveOne()
    {
        Load("Level1Final");
        Run("enter EndZone Hero", "click WinScreen WinScreenNextLevel Level7Final");
        Assert.Equal(1, PlayerPrefs.GetInt("level7"));
        Assert.Equal(7, PlayerPrefs.GetInt("currentlevel"));
        Load("Level4Final");
        Run("enter EndZone Hero", "click WinScreen WinScreenMainMenu MainMenu");
        Assert.Equal(1, PlayerPrefs.GetInt("level5"));
        // The menu exit from Level4Final keys level5 and currentlevel 5, leaving level4 at 0.
        Assert.Equal(0, PlayerPrefs.GetInt("level4"));
        Assert.Equal(5, PlayerPrefs.GetInt("currentlevel"));
    }

    [Fact]
    public void DeathHidesTheGoObjectsAndStopsTheBodyUntilTheHealthRunsOut()
    {
        Load("Level1Final", 10);
        Run("key I", "frames 10");
        Controls5.PlayerEndCr();
        Run("frames 2");
        float y = HeroAt.y;
        Run("frames 30");
        // Mid-jump, PlayerEndCr stops the body: y stays constant for 30 frames because simulation
        // is off.
        Assert.Equal(y, HeroAt.y);
        Assert.False(Hero.rb.simulated);
        Assert.False(GoShown);
        Assert.Equal("Vil patta hit", Animation("Hero"));
        Run("enter villanRunPL Enmmyhit", "enter villanRunPL Enmmyhit", "frames 2");
        Assert.True(Controls5.isDead);
        Run("enter villanRunPL Enmmyhit", "frames 62");
        // After the third hit and 62 frames the hero is alive, simulated, shows its buttons and
        // has healthCount 3.
        Assert.False(Controls5.isDead);
        Assert.True(Hero.rb.simulated);
        Assert.True(GoShown);
        Assert.Equal(3, Get<LevelManager4>("LevelManager").healthCount);
    }

    [Fact]
    public void JumpHoldsHalfASecondAndAttackAFifthWhileTheHitObjectsSwapForHalf()
    {
        Load("Level1Final", 10);
        Run("key I", "frames 24");
        Assert.True(Hero.jump);
        Run("frames 12");
        // Jump is still set after 24 frames and cleared by frame 36.
        Assert.False(Hero.jump);
        Run("frames 120", "key K", "frames 9");
        Assert.True(Hero.Attack1bool);
        Assert.False(Find("AttackButton").activeSelf);
        Run("frames 11");
        // Attack is set at 9 frames and cleared by 20, when the attack button returns.
        Assert.False(Hero.Attack1bool);
        Assert.True(Find("AttackButton").activeSelf);
        Assert.True(Find("playerhit").activeSelf);
        // When the attack ends, playerhit is active and Enmmyhit hidden; 20 frames later they swap
        // back.
        Assert.False(Find("Enmmyhit").activeSelf);
        Run("frames 20");
        Assert.False(Find("playerhit").activeSelf);
        Assert.True(Find("Enmmyhit").activeSelf);
    }

    [Fact]
    public void StruckDownEnemiesKeepTheirOwnHitAnimationAndDelay()
    {
        Load("Level1Final", 2);
        Run("key K", "frames 2", "enter villanRunEndPL playerhit", "enter HoundEndPL playerhit", "enter BatEndPL1 playerhit");
        Assert.Equal("Vil sword hit", Animation("villanRunEndPL"));
        Assert.Equal("Hound Die", Animation("HoundEndPL"));
        Assert.Equal("Hit", Animation("BatEndPL1"));
        Run("frames 27");
        // Removal order follows each enemy's delay: the bat is gone by 27 frames, the hound by 33,
        // and the runner by 45.
        Assert.Null(Find("BatEndPL1"));
        Assert.NotNull(Find("HoundEndPL"));
        Run("frames 6");
        Assert.Null(Find("HoundEndPL"));
        Assert.NotNull(Find("villanRunEndPL"));
        Run("frames 12");
        Assert.Null(Find("villanRunEndPL"));
    }
}
