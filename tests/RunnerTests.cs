/*
 * Plays runner levels 1.1 to 1.13 through the host's commands. It checks the self-running hero,
 * attacks, bullets, fuel, knockback, checkpoints, coins, the goal and its stars, ads, pause and
 * help, game-over screens, hazards and slow motion. Fuel is the static Controls.yakit, drawn as
 * the bar's width in pixels. The constructor zeroes the static coin count, which a scene does not
 * reset. Output swaps Console.Out to catch the ad messages. Win sets the goal's private timer by
 * reflection, so star times are reached without playing. Frames run at 60 a second, and game time
 * runs at the level's 1.09 scale.
 */
using System;
using System.IO;
using System.Reflection;
using Spine.Unity;
using TELROLIX.Data;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunnerTests : GameTest
{
    // The coins picked up are a static count that no scene resets.
    public RunnerTests() => CoinController.coinCount = 0;

    static Transform Hero => Find("Player").transform;
    static Rigidbody2D Body => Get<Rigidbody2D>("Player");
    static Vector3 Camera => Find("MainCamera").transform.position;
    static string Animation(string name) => Get<SkeletonAnimation>(name).state.GetCurrent(0).animationName;
    static bool Active(string name) => Find(name).activeSelf;

    /// <summary>
    /// Console.Out is put back in finally, so a failing command does not leave later tests writing
    /// into this buffer.
    /// </summary>
    static string Output(params string[] commands)
    {
        var was = Console.Out;
        var text = new StringWriter();
        Console.SetOut(text);
        try { Run(commands); }
        finally { Console.SetOut(was); }
        return text.ToString();
    }

    static void Win(float seconds)
    {
        // Because totalTime is private, reflection sets it before the hero enters the goal, and
        // the stars then follow this time.
        typeof(Goal).GetField("totalTime", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Get<Goal>("Goal"), seconds);
        Run("enter Goal Player");
    }

    [Fact]
    public void HeroRunsByItselfAndObeysKeysAndButtons()
    {
        Load("Level1.1", 5);
        float x = Hero.position.x;
        // Left alone, the hero runs more than 2 units in 30 frames.
        Run("frames 30");
        Assert.True(Hero.position.x > x + 2f);
        x = Hero.position.x;
        Run("key LeftArrow", "frames 10", "unkey LeftArrow");
        Assert.True(Hero.position.x < x);
        // The first attack opens playerhit and hides Enmmyhit and the attack button; 40 frames
        // later all three are back.
        Run("click Touch6 Attack1", "frames 1");
        Assert.True(Active("playerhit"));
        Assert.False(Active("Enmmyhit"));
        Assert.False(Active("AttackButton"));
        Assert.True(Get<AudioSource>("Player").isPlaying);
        Assert.Equal("Raje Attack 1", Animation("Player"));
        Run("frames 40");
        Assert.False(Active("playerhit"));
        Assert.True(Active("Enmmyhit") && Active("AttackButton"));
        Run("click Touch6 Block", "frames 1");
        Assert.Equal("Raje Block", Animation("Player"));
        // While the hero ducks, hitoverPlayer is hidden; releasing the duck shows it again.
        Run("click Touch6 DuckArrow", "frames 5");
        Assert.Equal("Raje Duck", Animation("Player"));
        Assert.False(Active("hitoverPlayer"));
        Run("click Touch6 ReleaseDuckArrow", "frames 1");
        Assert.True(Active("hitoverPlayer"));
        Run("key Space", "frames 1", "unkey Space");
        Assert.Equal(7f, Body.velocity.y);
        // The bar is still at 265 after all this, so none of these actions burned fuel.
        Assert.Equal(265f, Get<Image>("FuelBar").rectTransform.sizeDelta.x);
    }

    [Fact]
    public void FuelBarIsGreenAboveFiftyAndRedAtFifty()
    {
        Load("Level1.1");
        var bar = Get<Image>("FuelBar");
        // The bar's width equals the fuel value, and 50.5 is drawn green. At exactly 50 it turns
        // red.
        Controls.yakit = 50.5f;
        Run("frames 1");
        Assert.Equal(Color.green, bar.color);
        Assert.Equal(50.5f, bar.rectTransform.sizeDelta.x);
        Controls.yakit = 50f;
        Run("frames 1");
        Assert.Equal(Color.red, bar.color);
    }

    [Fact]
    public void JumpButtonComesBackAfterSixTenthsAndJumpsOnlyFromTheGround()
    {
        Load("Level1.1", 5);
        Run("click Touch6 Jump", "frames 1");
        Assert.Equal(7f, Body.velocity.y);
        Assert.Equal("Raje Jump2", Animation("Player"));
        // 0.6 game seconds are 33.03 frames at the level's time scale of 1.09.
        Run("frames 33");
        Assert.False(Active("JumpButton"));
        // Frame 34 is past 33.03, so the button is back.
        Run("frames 1");
        Assert.True(Active("JumpButton"));
        float rising = Body.velocity.y;
        // A press in the air does not jump: the speed keeps falling, yet the button hides again.
        Run("click Touch6 Jump", "frames 1");
        Assert.True(Body.velocity.y < rising);
        Assert.False(Active("JumpButton"));
    }

    [Fact]
    public void SecondAttackSpendsABulletAndItsButtonGoesWhenNoneAreLeft()
    {
        Load("Level1.1", 5);
        // Each second attack uses one bullet. One press leaves 2, three leave none and the bullet
        // button goes.
        Run("click Touch6 Attack2", "frames 1");
        Assert.Equal(2, BulletController.bulletCount);
        Assert.True(Active("playerhit2") && Active("BulletButton"));
        Assert.False(Active("Enmmyhit"));
        Run("click Touch6 Attack2", "frames 1", "click Touch6 Attack2", "frames 1");
        Assert.Equal(0, BulletController.bulletCount);
        Assert.False(Active("BulletButton"));
        // 100 frames later, playerhit2 is closed and Enmmyhit is open again.
        Run("frames 100");
        Assert.False(Active("playerhit2"));
        Assert.True(Active("Enmmyhit"));
    }

    [Fact]
    public void EnemiesAndHazardsBurnFuelWithKnockbackUntilTheHeroRespawnsAtTheCheckpoint()
    {
        // Typed before any frame, as a player may: the scripts have started all the same.
        Load("Level1.1", 0);
        // The checkpoint is taken first, then one sword hit costs 25 fuel, from 265 to 240.
        Run("enter Player Checkpoint", "enter villan1 Enmmyhit", "frames 2");
        Assert.Equal(240f, Controls.yakit);
        // Facing right, the hero is pushed left and up.
        Assert.True(Body.velocity.x < 0f && Body.velocity.y > 0f);
        Assert.Equal("Vil sword attack", Animation("villan1"));
        Assert.True(Get<AudioSource>("villan1").isPlaying);
        Assert.Equal("Raje Hit", Animation("Player"));
        // The second enemy and the hazard together take 185 more, down to 55, and the hero is not
        // sent back.
        Run("enter villan2 Enmmyhit", "enter HurtPlayer Player");
        Assert.Equal(55f, Controls.yakit);
        Assert.NotEqual(Find("Checkpoint").transform.position, Hero.position);
        // Another hazard runs the fuel out. The hero is moved to the checkpoint and fuel is back
        // to 265.
        Run("enter HurtPlayer Player");
        Assert.Equal(265f, Controls.yakit);
        Assert.Equal(Find("Checkpoint").transform.position, Hero.position);
        Run("frames 30", "enter Player KillPlane");
        Assert.Equal(Find("Checkpoint").transform.position, Hero.position);
    }

    [Fact]
    public void AnEnemyTouchCostsATenthOfFuelAndShakesTheCameraOnlyTheFirstTime()
    {
        Load("Level1.1", 5);
        // Touching an enemy costs a tenth of a unit, from 265 to 264.9, and shakes the camera off
        // the hero.
        Run("enter Player villan2");
        Assert.Equal(264.9f, Controls.yakit, 3);
        Assert.NotEqual(Hero.position, Camera);
        // A second touch 30 frames later costs another tenth but leaves the camera on the hero.
        Run("frames 30", "enter Player villan2");
        Assert.Equal(264.8f, Controls.yakit, 3);
        Assert.Equal(Hero.position, Camera);
    }

    [Fact]
    public void GoalStopsTheHeroShowsLevelupAndFreezesTime()
    {
        Load("Level1.1", 60);
        Assert.Equal("00:01", Get<Text>("Timer").text);
        // Each coin is worth 100, so five make 500, and a picked coin is destroyed.
        for (int i = 1; i <= 5; i++) Run("enter Coin" + i + " Player");
        Run("frames 1");
        Assert.Equal(500, CoinController.coinCount);
        Assert.Null(Find("Coin1"));
        // Reaching the goal with 500 coins sets gold500Comp, unlocks pack 7's level 1 and stores 1
        // under level1:2.
        Run("enter Goal Player", "frames 5");
        Assert.True(Active("Levelup"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, Controls.move);
        Assert.True(Get<Goal>("Goal").gold500Comp);
        Assert.True(SaveManager.Instance.IsPack7LevelUnlocked(1));
        Assert.Equal(1, PlayerPrefs.GetInt("level1:2"));
        // Choosing the next level from the win screen loads Level1.2 and sets time back to 1.09.
        Run("click Goal Selectlevel 1.2", "frames 3");
        Assert.Equal("Level1.2", Engine.activeScene);
        Assert.Equal(1.09f, Time.timeScale);
    }

    [Theory]
    [InlineData(64.9f, 3)]
    [InlineData(65f, 2)]
    [InlineData(84.9f, 1)]
    [InlineData(85f, 0)]
    public void StarsGoByTheFinishingTime(float seconds, int stars)
    {
        Load("Level1.2");
        Win(seconds);
        Assert.Equal(stars, PlayerPrefs.GetInt("level1:2stars"));
        // The next level's dotted key is written only when at least one star was earned.
        Assert.Equal(stars > 0, PlayerPrefs.HasKey("level1.3"));
    }

    [Fact]
    public void WinUnlocksTheNextLevelAndKeepsTheBestStars()
    {
        Load("Level1.3");
        // A 10 s win gives three stars and writes both forms of the next level's key.
        Win(10f);
        Assert.Equal(1, PlayerPrefs.GetInt("level1:4"));
        Assert.Equal(1, PlayerPrefs.GetInt("level1.4"));
        Assert.Equal(3, PlayerPrefs.GetInt("level1:3stars"));
        Run("click Goal RestartGame", "frames 1");
        // A slower 80 s win after a restart leaves the stored three stars in place.
        Win(80f);
        Assert.Equal(3, PlayerPrefs.GetInt("level1:3stars"));
        // Winning Level1.13 writes neither a next-level key nor its stars.
        Load("Level1.13");
        Win(10f);
        Assert.False(PlayerPrefs.HasKey("level1:14") || PlayerPrefs.HasKey("level1:13stars"));
    }

    [Fact]
    public void BannerShowsWhilePausedAndAWinCanShowTheInterstitial()
    {
        Load("Level1.1", 5);
        Assert.Contains("ad shown: banner", Output("click Player GamePauseStop"));
        Assert.Contains("ad hidden: banner", Output("click Player GamePausePlay"));
        // Seeding the generator makes the win's interstitial chance come out the same on each run.
        UnityEngine.Random.InitState(0);
        Assert.Contains("ad shown: interstitial", Output("enter Goal Player", "frames 1"));
    }

    [Fact]
    public void PauseAndHelpStopTimeUntilPlayAndTheButtonsLeave()
    {
        Load("Level1.1", 5);
        // Pausing freezes time, so 10 frames leave the hero where it was.
        Run("click Player GamePauseStop");
        float x = Hero.position.x;
        Run("frames 10");
        Assert.Equal(x, Hero.position.x);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Active("PausePage") && Active("PlayButton"));
        Assert.False(Active("PauseButton"));
        Run("click Player GamePausePlay");
        // Resuming sets the scale to 1, not the level's 1.09.
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("PausePage") || Active("PlayButton"));
        Run("click Player howtoPageFun");
        Assert.True(Active("HowToPage"));
        Assert.Equal(0f, Time.timeScale);
        Run("click Player howtoPausePlay");
        Assert.False(Active("HowToPage"));
        Assert.Equal(1f, Time.timeScale);
        // Home from the pause page goes back to the map.
        Run("click Player GamePauseStop", "click Player GamePauseHome");
        Assert.Equal("World", Engine.activeScene);
    }

    [Fact]
    public void GameOverScreensComeAfterTheirDelaysAndFreezeTime()
    {
        Load("Level1.1", 5);
        // The hitOver trigger shakes the camera, and the game-over screen comes between frames 7
        // and 8.
        Run("enter hitOver Player");
        Assert.NotEqual(Hero.position, Camera);
        Run("frames 7");
        Assert.False(Active("GameOver"));
        Run("frames 1");
        Assert.True(Active("GameOver"));
        Assert.Equal(0f, Time.timeScale);
        Run("click hitOver GameOverRestart", "frames 1");
        Assert.False(Active("GameOver"));
        // After the restart, HitOver1 through hitoverPlayer shows the screen between frames 32 and
        // 34.
        Run("enter HitOver1 hitoverPlayer", "frames 32");
        Assert.False(Active("GameOver"));
        Run("frames 2");
        Assert.True(Active("GameOver"));
        Assert.Equal(0f, Time.timeScale);
        Run("click HitOver1 GameOverHome", "frames 1");
        Assert.Equal("MainMenu", Engine.activeScene);
    }

    [Fact]
    public void HazardExplodesAndPutsTheHiddenHeroBackAtItsStartASecondLater()
    {
        Load("Level1.1", 5);
        // The hazard spawns an explosion and hides the hero and turns its controls off.
        Run("enter Hazard Player", "frames 1");
        Assert.NotNull(Find("Explosion(Clone)"));
        Assert.False(Get<Renderer>("Player").enabled || Get<Controls>("Player").enabled);
        float x = Hero.position.x;
        // Forty frames later the explosion is gone, but the hero has not moved.
        Run("frames 40");
        Assert.Null(Find("Explosion(Clone)"));
        Assert.Equal(x, Hero.position.x);
        // 55 frames are 0.92 s, one game second at the 1.09 scale. The hero is back at
        // HazardStart, shown and controllable.
        Run("frames 15");
        Assert.Equal(Find("HazardStart").transform.position.x, Hero.position.x, 0);
        Assert.True(Get<Renderer>("Player").enabled && Get<Controls>("Player").enabled);
    }

    [Fact]
    public void SlowMotionZonesSlowTimeAndTheHeroSlowsOnASlowmotionZone()
    {
        Load("Level1.1", 5);
        // SlowmotionM sets time to 0.3 and plays its sound; after 210 frames time is back at 1.09.
        Run("enter SlowmotionM Player");
        Assert.Equal(0.3f, Time.timeScale);
        Assert.True(Get<AudioSource>("SlowmotionM").isPlaying);
        Run("frames 210");
        Assert.Equal(1.09f, Time.timeScale);
        Run("enter Slowmotionlong Player");
        Assert.Equal(0.4f, Time.timeScale);
        // After a pause and play the scale is 1. Entering SlowZone then sets 0.3 and plays
        // FlueSound.
        Run("click Player GamePauseStop", "click Player GamePausePlay", "enter Player SlowZone");
        Assert.Equal(0.3f, Time.timeScale);
        Assert.True(Get<AudioSource>("FlueSound").isPlaying);
    }

    [Fact]
    public void SlowmotionLastsThreeGameSecondsThenGoesBackToOnePointZeroNine()
    {
        Load("Level1.1", 5);
        // 595 frames are 9.92 s, which at the 0.3 scale make 2.975 game seconds, so slow motion
        // still holds.
        Run("enter Slowmotion Player", "frames 595");
        Assert.Equal(0.3f, Time.timeScale);
        Assert.True(Get<AudioSource>("Slowmotion").isPlaying);
        // 605 frames make 3.025 game seconds. Time is back at 1.09 and the sound has stopped.
        Run("frames 10");
        Assert.Equal(1.09f, Time.timeScale);
        Assert.False(Get<AudioSource>("Slowmotion").isPlaying);
    }

    [Fact]
    public void LevelPropsScoreCameraAndPanels()
    {
        Load("Level1.1", 5);
        // Two crystals of the level's 41 show in the score, and the camera sits exactly on the
        // hero.
        Run("enter Coin1 Player", "enter Coin2 Player", "frames 1");
        Assert.Equal("Crystals: 2 / 41", Get<Text>("Score").text);
        Assert.Equal(Hero.position, Camera);
        Run("enter hitcamshake Player");
        Assert.NotEqual(Hero.position, Camera);
        Assert.False(Active("HorseInfo1"));
        // The activate trigger shows HorseInfo1, HorseInfo3 and HorseTip5 but not HorseInfo4 or
        // HorseInfo5. The deactivate trigger hides the tips.
        Run("enter HorseObjectHitActivate Player");
        Assert.True(Active("HorseInfo1") && Active("HorseInfo3"));
        Assert.False(Active("HorseInfo4") || Active("HorseInfo5"));
        Assert.True(Active("HorseTip5"));
        Run("enter HorseObjectHitDeactivate Player");
        Assert.False(Active("HorseTip1") || Active("HorseTip5"));
        // After stopShivaji, 10 frames leave the hero's x unchanged.
        Run("enter stopShivaji Player", "frames 2");
        float x = Hero.position.x;
        Run("frames 10");
        Assert.Equal(x, Hero.position.x);
    }
}
