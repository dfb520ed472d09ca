/*
 * Plays climbing levels 2.1 and 3.1 and fighting level 4.1 through the host's commands. It checks
 * movement, Spine animation queues, traps and health, strike windows, the fuel bar and the goal
 * screens. Track returns the names of every entry on a skeleton's first track, so one assert
 * covers both a reaction and the animation that follows it. Frame counts run at 60 a second.
 */
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ClimbLevelTests : GameTest
{
    /// <summary>
    /// Reads the names of track 0's entries in order, so { "hit", "crawl" } is a hit followed by
    /// crawling.
    /// </summary>
    static string[] Track(string name) => Get<SkeletonAnimation>(name).state.tracks[0].Select(e => e.animationName).ToArray();

    [Fact]
    public void CrawlHeroClimbsCrawlsAsideAndWinsAtTheGoal()
    {
        Load("Level2.1", 60);
        var hero = Find("Hero").transform;
        Assert.Equal(2f, hero.position.y, 0.05f);
        // Holding the right touch for 30 frames moves the hero one unit, two units a second.
        Run("click Touch RightArrow", "frames 30");
        Assert.Equal(1f, hero.position.x, 0.05f);
        Run("click Touch ReleaseRightArrow", "frames 1");
        Assert.Equal(new[] { "right crawl", "crawl" }, Track("Hero"));
        // The key moves as far as the touch. Thirty frames held bring x back to 0, and the 30
        // frames after it, with no key, move nothing.
        Run("key LeftArrow", "frames 30", "unkey LeftArrow", "frames 30");
        Assert.Equal(0f, hero.position.x, 0.05f);
        Run("enter Hero Trap");
        Assert.Equal(new[] { "hit", "crawl" }, Track("Hero"));
        // The Ghorpad trigger shows GhorpadPanel1 and hides WallPanel4.
        Run("enter Ghorpad Hero");
        Assert.True(Find("GhorpadPanel1").activeSelf);
        Assert.False(Find("WallPanel4").activeSelf);
        Run("click Hero howtoPageFun");
        Assert.True(Find("HelpPage").activeSelf);
        // The goal's sound starts at once. Levelup waits between 29 and 31 frames, about half a
        // second.
        Run("click Hero howtoPausePlay", "enter Goal Hit", "frames 29");
        Assert.True(Get<AudioSource>("Goal").isPlaying);
        Assert.False(Find("Levelup").activeSelf);
        Run("frames 2");
        Assert.True(Find("Levelup").activeSelf);
        Assert.Equal(0f, Time.timeScale);
        // Restarting reloads the level and sets time to 1.09 instead of the frozen 0.
        Run("click Goal RestartGame");
        Assert.Equal("Level2.1", Engine.activeScene);
        Assert.Equal(1.09f, Time.timeScale);
        Run("click Goal HomeGame");
        Assert.Equal("MainMenu", Engine.activeScene);
    }

    [Fact]
    public void TanajiLandsOnTheGroundJumpsAsideAndIsKnockedBackByTheTrap()
    {
        Load("Level3.1", 45);
        Assert.Equal(new[] { "tana climb", "tana climb" }, Track("Hero"));
        // A left touch jumps aside, 0.3 units in 9 frames.
        Run("click Touch LeftArrow", "frames 9");
        Assert.Equal(new[] { "tana jump" }, Track("Hero"));
        Assert.Equal(-0.3f, Find("Hero").transform.position.x, 0.01f);
        // The key, held 30 frames, moves one more unit, from -0.3 to -1.3.
        Run("click Touch ReleaseLeftArrow", "key LeftArrow", "frames 30", "unkey LeftArrow", "frames 30");
        Assert.Equal(-1.3f, Find("Hero").transform.position.x, 0.01f);
        // The trap costs one health and throws the hero left and up at (-3, 2).
        Run("enter Trap Hit", "frames 1");
        Assert.Equal(new[] { "tana hit", "tana climb" }, Track("Hero"));
        Assert.Equal(2, Get<LevelManager2>("LevelManager").healthCount);
        Assert.Equal(new Vector2(-3f, 2f), Get<Rigidbody2D>("Hero").velocity);
    }

    [Fact]
    public void BajiStrikesDownTheSpearmanAndHisDualStrikeComesBackEveryTenSeconds()
    {
        Load("Level4.1");
        Assert.False(Find("DualStrike").activeSelf);
        // Attack1 opens the right-hand hit zone, and the Villan entering it plays its hit
        // animation.
        Run("click Touch Attack1", "frames 1", "enter Villan playerhitR");
        Assert.Equal(new[] { "Vil bhala hit" }, Track("Villan"));
        // 117 frames after the attack, the Villan is gone.
        Run("frames 116");
        Assert.Null(Find("Villan"));
        // At 607 frames, just over ten seconds, DualStrike is back.
        Run("frames 490");
        Assert.True(Find("DualStrike").activeSelf);
        // Using it hides the button and queues "ideal 1" after the power attack.
        Run("click Touch Attack3", "frames 1");
        Assert.False(Find("DualStrike").activeSelf);
        Assert.Equal(new[] { "power attack", "ideal 1" }, Track("Hero"));
        Assert.True(Get<AudioSource>("Hero").isPlaying);
    }

    [Theory]
    [InlineData("Attack1", "playerhitR", "AttackButton1")]
    [InlineData("Attack2", "playerhitL", "AttackButton2")]
    [InlineData("Attack3", "playerhitL,playerhitR", null)]
    public void StrikeWindowsCloseAfterNineTenthsOfASecond(string attack, string hits, string button)
    {
        Load("Level4.1");
        void Window(bool open)
        {
            Assert.All(hits.Split(','), h => Assert.Equal(open, Find(h).activeSelf));
            Assert.Equal(!open, Find("playerhit2").activeSelf);
            if (button != null) Assert.Equal(!open, Find(button).activeSelf);
        }
        Run("click Touch " + attack, "frames 1");
        Window(true);
        // At 53 frames, 0.883 s, the window is still open.
        Run("frames 52");
        Window(true);
        // At 56 frames, 0.933 s, it has closed, and playerhit2 and the button are back.
        Run("frames 3");
        Window(false);
    }

    [Fact]
    public void FuelBarShrinksByATenthEachFrameEvenWhileTimeStands()
    {
        Load("Level4.1");
        var bar = Get<Image>("FuelBar").rectTransform;
        Assert.Equal(500f, bar.sizeDelta.x);
        // Sixty frames take 6 off the 500-wide bar, a tenth per frame.
        Run("frames 60");
        Assert.Equal(494f, bar.sizeDelta.x, 0.01f);
        // With the help page open, 60 more frames still take 6: the shrink follows frames, not
        // game time.
        Run("click Hero howtoPageFun", "frames 60");
        Assert.Equal(488f, bar.sizeDelta.x, 0.01f);
    }

    [Fact]
    public void TrapHurtsUntilHealthRunsOutThenTheHeroRespawnsAtTheLastCheckpoint()
    {
        Load("Level2.1", 30);
        var hero = Find("Hero").transform;
        // After the checkpoint, two trap hits leave health at 1.
        Run("enter Hero Checkpoint", "enter Trap Hit", "enter Trap Hit");
        Assert.Equal(1, Get<LevelManager1>("LevelManager").healthCount);
        Assert.Equal(1f, hero.position.y, 0.05f);
        Assert.Equal(new[] { "hit", "crawl" }, Track("Hero"));
        // A third hit runs health out. The hero is set to (0, 10, 0) and health is 3 again.
        Run("enter Trap Hit");
        Assert.Equal(new Vector3(0f, 10f, 0f), hero.position);
        Assert.Equal(3, Get<LevelManager1>("LevelManager").healthCount);
        // The kill plane sends the hero to the same point.
        Run("frames 30", "enter Hero KillPlane");
        Assert.Equal(new Vector3(0f, 10f, 0f), hero.position);
    }
}
