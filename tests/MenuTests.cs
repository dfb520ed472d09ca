/*
 * Plays the main menu and the World map through the host's commands. It checks music, scene
 * changes, the loading screen, level locks, pack buttons, panel switching, zoom and rewarded
 * coins. Tests give saved progress by setting PlayerPrefs keys before loading. NewStart drops the
 * prefs held in memory and the save state, so the next read comes from the prefs file, as after a
 * restart.
 */
using System.Linq;
using TELROLIX.Data;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MusicButtonSwitchesOffAfterItsCoolDownAndIsRemembered()
    {
        Load("MainMenu");
        Assert.True(Get<AudioSource>("Music").isPlaying);
        // Within the cool-down a press does nothing.
        Run("click Music SoundFunButton");
        Assert.True(Get<AudioSource>("Music").isPlaying);
        // After 11 frames the cool-down has passed, and one press turns the music off and swaps
        // the two icons.
        Run("frames 11", "click Music SoundFunButton");
        Assert.False(Get<AudioSource>("Music").isPlaying);
        Assert.True(Find("SoundOff").activeSelf);
        Assert.False(Find("SoundOn").activeSelf);
        // After a new start the menu loads with the music still off, so the choice was kept in the
        // prefs.
        NewStart();
        Load("MainMenu");
        Assert.False(Get<AudioSource>("Music").isPlaying);
        Run("frames 11", "click Music SoundFunButton");
        Assert.True(Get<AudioSource>("Music").isPlaying);
        // Turning the music back on leaves 0 stored under SoundBoolean.
        Assert.Equal(0, PlayerPrefs.GetInt("SoundBoolean"));
    }

    [Fact]
    public void PlayLeadsToTheMapWhereAnInfoPanelOpensAndCloses()
    {
        Load("MainMenu");
        // HomeExitPage loads the World scene, and one frame runs the map before its panels are
        // checked.
        Run("click Play HomeExitPage");
        Assert.Equal("World", Engine.activeScene);
        Host.Frames(1);
        Assert.False(Find("Tanajiinfo").activeSelf);
        Run("click LevelSelect Tanajiinfofun");
        Assert.True(Find("Tanajiinfo").activeSelf);
        Run("click LevelSelect TanajiinfoBack");
        Assert.False(Find("Tanajiinfo").activeSelf);
    }

    [Fact]
    public void SelectingALevelShowsTheLoadingScreenAndLoadsItThreeSecondsLater()
    {
        Load("World");
        // Selecting level 1.3 plays a sound and shows the loading background with exactly one of
        // three pictures.
        Run("click LevelSelect Selectlevel 1.3");
        Assert.True(Get<AudioSource>("LevelSelect").isPlaying);
        Assert.True(Find("LoadingBackground").activeSelf);
        Assert.Single(Enumerable.Range(1, 3), i => Find("LoadingPicture" + i).activeSelf);
        // At 175 frames, 2.92 s, the map is still up; by 185 frames, 3.08 s, Level1.3 has loaded.
        Host.Frames(175);
        Assert.Equal("World", Engine.activeScene);
        Host.Frames(10);
        Assert.Equal("Level1.3", Engine.activeScene);
    }

    [Fact]
    public void MapRemovesTheLocksOfUnlockedLevelsAndOpensThePacks()
    {
        // With level1:4 and level1.6 set, lock 4 goes, lock 5 stays and Pack3 can be pressed.
        PlayerPrefs.SetInt("level1:4", 1);
        PlayerPrefs.SetInt("level1.6", 1);
        Load("World");
        Assert.False(Find("LockedLevel4").activeSelf);
        Assert.True(Find("LockedLevel5").activeSelf);
        Assert.True(Get<Button>("Pack3").interactable);
        // RestoreDefaults removes level1:4 and leaves Level13 not interactable.
        Run("click LevelSelect RestoreDefaults");
        Assert.False(PlayerPrefs.HasKey("level1:4"));
        Assert.False(Get<Button>("Level13").interactable);
    }

    [Fact]
    public void LockedPacksStayLockedWithoutLevelOneSix()
    {
        // The colon form level1:6 alone does not open Pack2.
        PlayerPrefs.SetInt("level1:6", 1);
        Load("World");
        Assert.False(Get<Button>("Pack2").interactable);
    }

    [Theory]
    [InlineData("HomeGo", "MainMenu")]
    [InlineData("nextsateglevel_1", "Level1.11")]
    [InlineData("nextsateglevel_3", "Level1.13")]
    public void MapButtonsLoadTheirScenes(string button, string scene)
    {
        Load("World");
        Run("click LevelSelect " + button);
        Assert.Equal(scene, Engine.activeScene);
    }

    [Fact]
    public void BackLevelReturnsToTheStageAndEscapeQuits()
    {
        Load("World");
        // BackLevel, pressed from the level panel, shows the stage and Arrow1 again and hides
        // Back.
        Run("click LevelSelector SwitchMenu", "click LevelSelect BackLevel");
        Assert.True(Find("LevelStage").activeSelf);
        Assert.True(Find("Arrow1").activeSelf);
        Assert.False(Find("Back").activeSelf);
        Run("key Escape", "frames 1");
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void SwitchMenuShowsTheLevelPanelAndHidesTheStage()
    {
        Load("World");
        Assert.False(Find("LevelPanel").activeSelf);
        Run("click LevelSelector SwitchMenu");
        Assert.True(Find("LevelPanel").activeSelf);
        Assert.False(Find("LevelStage").activeSelf);
        Assert.True(Find("Back").activeSelf);
        // BackToGameplaySelection pressed from here keeps the level panel shown.
        Run("click LevelSelector BackToGameplaySelection");
        Assert.True(Find("LevelPanel").activeSelf);
    }

    [Fact]
    public void BackToGameplaySelectionHidesTheOtherPanelsAndBothButtons()
    {
        Load("World");
        Run("click LevelSelector BackToGameplaySelection");
        Assert.True(Find("LevelPanel").activeSelf);
        Assert.False(Find("LevelStage").activeSelf);
        Assert.False(Find("Back").activeSelf);
        Assert.False(Find("Home").activeSelf);
    }

    [Fact]
    public void FirstRunUnlocksLevelsOneAndElevenOnly()
    {
        // With no saved prefs, levels 1 and 11 start open, while level 2 and World2 stay shut.
        Load("World");
        Assert.True(Get<Button>("level1").interactable);
        Assert.True(Get<Button>("level11").interactable);
        Assert.False(Get<Button>("level2").interactable);
        Assert.False(Get<Button>("World2").interactable);
    }

    [Fact]
    public void StoredFlagsSetTheButtonsAndOpenTheWorlds()
    {
        // A stored 0 overrides level 1's default of open. With level10 and level20 at 1, both
        // World2 and World3 open.
        PlayerPrefs.SetInt("level1", 0);
        PlayerPrefs.SetInt("level10", 1);
        PlayerPrefs.SetInt("level20", 1);
        Load("World");
        Assert.False(Get<Button>("level1").interactable);
        Assert.True(Get<Button>("level10").interactable);
        Assert.True(Get<Button>("World2").interactable);
        Assert.True(Get<Button>("World3").interactable);
    }

    [Fact]
    public void ScrollZoomsTheMapWithinItsBounds()
    {
        Load("World");
        // Each scroll unit adds 0.1 to the map's scale, so 5 gives 1.5.
        Run("scroll Map 5");
        Assert.Equal(1.5f, Find("Map").transform.localScale.x, 3);
        // -20 would take 1.5 to -0.5, so the scale stops at the floor of 1.
        Run("scroll Map -20");
        Assert.Equal(Vector3.one, Find("Map").transform.localScale);
        // 200 would give 21, so the scale stops at the ceiling of 10.
        Run("scroll Map 200");
        Assert.Equal(Vector3.one * 10f, Find("Map").transform.localScale);
    }

    [Fact]
    public void RewardedVideoAddsCoinsThatOutlastTheSession()
    {
        // Each visit to the map starts the ads script again on the one shared video.
        Load("World");
        // The map is visited three times: the load, then two trips home and back.
        Run("click LevelSelect HomeGo", "click Play HomeExitPage", "frames 1", "click LevelSelect HomeGo", "click Play HomeExitPage", "frames 1");
        // One showing adds 3000 coins, even though the ads script started on each visit.
        Run("click Ads ShowRewardVideo");
        Assert.Equal(3000, SaveManager.Instance.state.coins);
        // The save state is read again from prefs and still holds 3000, so the reward was saved.
        NewStart();
        Assert.Equal(3000, SaveManager.Instance.state.coins);
        // The closed video asked for the next one, so it shows again.
        Run("click Ads ShowRewardVideo");
        // A second showing adds another 3000.
        Assert.Equal(6000, SaveManager.Instance.state.coins);
    }
}
