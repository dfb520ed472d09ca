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
        Run("click Music SoundFunButton");
        Assert.True(Get<AudioSource>("Music").isPlaying);
        Run("frames 11", "click Music SoundFunButton");
        Assert.False(Get<AudioSource>("Music").isPlaying);
        Assert.True(Find("SoundOff").activeSelf);
        PlayerPrefs.Save();
        NewStart();
        Load("MainMenu");
        Assert.False(Get<AudioSource>("Music").isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("SoundBoolean"));
    }
}
