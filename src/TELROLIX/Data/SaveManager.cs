using UnityEngine;

namespace TELROLIX.Data
{
    /// <summary>
    /// The saved state: coins, the level selected and the unlocked levels of pack 7.
    /// </summary>
    public class SaveState
    {
        public int coins;
        public int levelSelected;
        // Bit n is set when pack-7 level n is unlocked.
        public int pack7Unlocked;
    }

    /// <summary>
    /// The one holder of the saved state, read from PlayerPrefs on first use and written back by
    /// UpdateStats.
    /// </summary>
    public class SaveManager
    {
        static SaveManager instance;
        public SaveState state;

        public static SaveManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SaveManager();
                    instance.state = new SaveState
                    {
                        coins = PlayerPrefs.GetInt("coins"),
                        levelSelected = PlayerPrefs.GetInt("levelSelected"),
                        pack7Unlocked = PlayerPrefs.GetInt("pack7Unlocked")
                    };
                }
                return instance;
            }
        }

        public void UnlockPack7Level(int level)
        {
            state.pack7Unlocked |= 1 << level;
        }

        public bool IsPack7LevelUnlocked(int level)
        {
            return (state.pack7Unlocked & (1 << level)) != 0;
        }

        public void UpdateStats()
        {
            PlayerPrefs.SetInt("coins", state.coins);
            PlayerPrefs.SetInt("levelSelected", state.levelSelected);
            PlayerPrefs.SetInt("pack7Unlocked", state.pack7Unlocked);
            PlayerPrefs.Save();
        }
    }
}
