/*
 * Drives the MainMenu scene with the GameTest harness. The tests cover the panels and the numbered
 * back button, the level browser with its lock state read from the UnlockKeys values, starting a
 * level or a truck, and the quality and sound settings that survive a reload. UnlockKeys is shared
 * with the gameplay tests, which check it after levels are completed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The MainMenu scene: the menu, the level browser, starting a level and the settings.</summary>
public class MenuTests : GameTest
{
    /// <summary>The unlock key of each level from 2 to 15.</summary>
    public static readonly string[] UnlockKeys =
    {
        "LevelTwoUnL", "LevelThreeUnL", "LevelFourUnL", "LevelFiveUnL", "LevelSixUnL", "LevelSevenUnL", "LevelEightUnL",
        "LevelNineUnL", "LevelTenUnL", "LevelElevenUnL", "LevelTwelveUnL", "LevelThirteenUnL", "LevelFourteenUnL", "LevelFifteenUnL",
    };

    [Fact]
    public void MenuOpensTheLevelListSettingsLinksAndQuits()
    {
        ToMenu();
        Type("send MainMenu OnPlayClick");
        Assert.True(Active("LevelsPanel"));
        Assert.False(Active("MainMenuPanel"));
        Assert.Equal("1", Text("LevelNumber"));
        Assert.True(Active("WoodBarrels"));
        // The back button's argument chooses what it closes: 1 leaves the level list and hides the
        // preview camera and cargo, 7 leaves the settings panel open, and 2 closes settings.
        Type("send MainMenu OnBackClick 1");
        Assert.True(Active("MainMenuPanel"));
        Assert.False(Active("LevelsPanel") || Active("AnimCam") || Active("WoodBarrels"));

        Type("send MainMenu OnSettingsClick", "send MainMenu OnBackClick 7");
        Assert.True(Active("SettingsPanel"));
        Type("send MainMenu OnBackClick 2");
        Assert.False(Active("SettingsPanel"));
        Assert.True(Active("MainMenuPanel"));

        Type("send MainMenu RateUs", "send MainMenu RoosterGamesLink", "send MainMenu PrivacyButtonClick",
            "send MainMenu OnOffRoadAdClick", "send MainMenu OnCargo2AdClick");
        // Each of the five link buttons prints exactly one OpenURL line.
        Assert.Equal(5, Count("OpenURL "));
        // Every promo the game-ad button can show opens a page, whichever a menu load picks.
        for (int load = 1; load <= 100; load++)
        {
            Load("MainMenu");
            // Each menu load shows one of the GameAd sprites, and each click adds exactly one more
            // OpenURL line, giving 5 + load in total.
            Assert.StartsWith("GameAd", Sprite(Find("GameAdButton")));
            Type("send MainMenu OnGameAdButtonClick");
            Assert.Equal(5 + load, Count("OpenURL "));
        }

        Type("send MainMenu OnExitClick");
        Assert.True(Player.HasQuit);
    }

    [Fact]
    public void NextShowsTheNextLevelLockedUntilItsKeyAndPreviousGoesBack()
    {
        ToMenu();
        Type("send MainMenu OnPlayClick", "send MainMenu OnNextLevelClick");
        // On fresh prefs, level 2 previews Truck6 with its animation camera and the Boxes cargo.
        // It is locked because its key is still empty.
        Assert.Equal("2", Text("LevelNumber"));
        Assert.Equal("Drive the Jeep to Deliver wood crates", Text("LevelDetails"));
        Assert.True(Find("Truck6").transform.Find("AnimCam").gameObject.activeSelf);
        Assert.True(Active("Boxes"));
        Assert.False(Active("WoodBarrels"));
        Assert.False(Find("PlayButton").GetComponent<Button>().interactable);
        Assert.True(Active("LockImage"));

        Type("send MainMenu OnPreviousLevelClick");
        Assert.Equal("1", Text("LevelNumber"));
        Assert.True(Find("PlayButton").GetComponent<Button>().interactable);
        Assert.False(Active("LockImage") || Active("PreviousButton"));
    }

    [Fact]
    public void EachLevelIsPlayableOnlyWhenItsKeyHoldsT()
    {
        ToMenu();
        // First the even levels are unlocked and the odd keys hold something else, then the other way.
        foreach (int unlocked in new[] { 0, 1 })
        {
            for (int level = 2; level <= 15; level++)
            {
                // When unlocked is 0, the even levels get "T" and the odd ones get "F", and the
                // next pass swaps them, so only "T" counts as unlocked.
                PlayerPrefs.SetString(UnlockKeys[level - 2], level % 2 == unlocked ? "T" : "F");
            }
            Load("MainMenu");
            Type("send MainMenu OnPlayClick");
            for (int level = 2; level <= 15; level++)
            {
                Type("send MainMenu OnNextLevelClick");
                AssertLevel(level, level % 2 == unlocked);
            }
            // At level 15 the Next button is hidden. Going back, level 1 stays playable with no
            // key, and the Previous button is hidden there.
            Assert.False(Active("NextButton"));
            for (int level = 14; level >= 1; level--)
            {
                Type("send MainMenu OnPreviousLevelClick");
                AssertLevel(level, level % 2 == unlocked || level == 1);
            }
            Assert.True(Active("NextButton"));
            Assert.False(Active("PreviousButton"));
        }
    }

    /// <summary>
    /// The play button's interactable state and the lock image must always be opposite for the
    /// shown level.
    /// </summary>
    static void AssertLevel(int level, bool unlocked)
    {
        Assert.Equal(level.ToString(), Text("LevelNumber"));
        Assert.Equal(unlocked, Find("PlayButton").GetComponent<Button>().interactable);
        Assert.Equal(!unlocked, Active("LockImage"));
    }

    [Fact]
    public void PlayStoresThePreviewedLevelAndOpensItASecondLaterAndTruckSelectionAtOnce()
    {
        ToMenu();
        PlayerPrefs.SetString("LevelTwoUnL", "T");
        // Play stores the previewed level at once and shows the loading panel. The scene is still
        // MainMenu at 0.9 seconds, and the level is open at one second.
        Type("send MainMenu OnPlayClick", "send MainMenu OnNextLevelClick", "send MainMenu OnLevelSelectPlay");
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.True(Active("LoadingPanel"));
        Type("wait 0.9");
        Assert.True(Active("MainMenu"));
        Type("wait 0.1");
        Assert.True(Active("PlayUI"));
        Assert.True(Active("Truck6"));

        Load("MainMenu");
        // Choosing a truck stores it as Vehicle and opens the level with no delay.
        Type("send MainMenu TruckSelection 4");
        Assert.Equal(4, PlayerPrefs.GetInt("Vehicle"));
        Assert.True(Active("PlayUI"));
    }

    [Fact]
    public void SettingsSetQualityAndSoundAndAreRestored()
    {
        ToMenu();
        // Quality choice 2 sets quality level 4 and marks Beautiful, and each slider sends its
        // value to the mixer of the same name.
        Type("send MainMenu OnSettingsClick", "send MainMenu QualitySetting 2", "slide SfxSlider -20", "slide MusicSlider -5");
        Assert.Contains("quality 4,", Player.Screen());
        Assert.False(Find("Beautiful").GetComponent<Button>().interactable);
        Assert.Contains("Mixer Sfx = -20", Printed);
        Assert.Contains("Mixer Music = -5", Printed);

        Load("MainMenu");
        Type("send MainMenu OnSettingsClick");
        Assert.False(Find("Beautiful").GetComponent<Button>().interactable);
        // After the reload the Sfx slider reads -20 again, while the Music slider reads 0.
        Assert.Equal(-20, Find("SfxSlider").GetComponent<Slider>().value);
        Assert.Equal(0, Find("MusicSlider").GetComponent<Slider>().value);
    }

    [Fact]
    public void QualityChoicesMapTo0And2And4AndOnlyTheStoredOneIsRestored()
    {
        string[] buttons = { "Fast", "Good", "Beautiful" };
        // The screen line must show the expected quality level, and only the marked choice's
        // button may be non-interactable. With null, every button stays interactable.
        void AssertQuality(int level, string marked)
        {
            Assert.Contains("quality " + level + ",", Player.Screen());
            Assert.Equal(buttons.Select(button => button != marked), buttons.Select(button => Find(button).GetComponent<Button>().interactable));
        }
        ToMenu();
        Type("send MainMenu OnSettingsClick");
        // With nothing stored, quality is level 2 and no button is marked.
        AssertQuality(2, null);
        // The stored choices map as 0 to level 0, 1 to level 2 and 2 to level 4, and a reload
        // restores each of them.
        foreach ((int choice, int level) in new[] { (2, 4), (0, 0), (1, 2) })
        {
            PlayerPrefs.SetInt("QualitySetting", choice);
            Load("MainMenu");
            Type("send MainMenu OnSettingsClick");
            AssertQuality(level, buttons[choice]);
        }
        foreach ((int choice, int level) in new[] { (2, 4), (0, 0) })
        {
            Type("send MainMenu QualitySetting " + choice);
            AssertQuality(level, buttons[choice]);
        }
        // A value other than 0, 1 or 2, chosen or stored, changes nothing.
        Type("send MainMenu QualitySetting 5");
        // Choosing 5 leaves the stored value at 0, the last valid choice.
        Assert.Equal(0, PlayerPrefs.GetInt("QualitySetting"));
        PlayerPrefs.SetInt("QualitySetting", 5);
        Load("MainMenu");
        Type("send MainMenu OnSettingsClick");
        // A stored 5 is not restored: quality stays at level 0, the last one set, and no button is
        // marked.
        AssertQuality(0, null);
    }
}
