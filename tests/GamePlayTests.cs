/*
 * Drives the GamePlay scene through the GameTest helpers: ToLevel goes through consent and the
 * main menu, stores the level number in PlayerPrefs and loads the scene. Type then sends "send"
 * commands that call scene methods, and "wait" commands that move game time. Assertions read
 * active objects, component fields, PlayerPrefs and the lines the game printed. The engine is
 * shared by the whole process, so each test starts from a fresh launch, and time moves only when a
 * test types a wait.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The GamePlay scene: level setup, weather, countdown, buttons, driving, lost cargo and the pointer.</summary>
public class GamePlayTests : GameTest
{
    /// <summary>
    /// The countdown as the PlayUI object shows it. While the game is paused it reads as an empty
    /// string, as the pause test checks.
    /// </summary>
    static string TimeLeft => Find("PlayUI").GetComponent<PlayUI>().TimeLeft.text;

    [Fact]
    public void LevelSetupBringsTheTruckCameraStartArtGatesCargoTimeSoundsAndQuality()
    {
        // Launch comes first so that PlayerPrefs has a run to write to. ToLevel launches again on
        // the same prefs file, so the stored choice 2 is still there when the level loads; choice
        // 2 maps to quality level 4, as the menu tests check.
        Launch();
        PlayerPrefs.SetInt("QualitySetting", 2);
        ToLevel(2);
        Assert.True(Active("Truck6") && Active("TruckCam6") && Active("Level2(Clone)") && Active("Boxes"));
        Assert.False(Active("Truck1"));
        Assert.Equal(Find("TruckStart0").transform.position, Find("Truck6").transform.position);
        Assert.Equal(Find("TruckStart0").transform.rotation, Find("Truck6").transform.rotation);
        // The enabled flags come out in gate order 1 to 4. On level 2, only gates 2 and 3 have
        // their colliders on.
        Assert.Equal(new[] { false, true, true, false }, new[] { 1, 2, 3, 4 }.Select(gate => Find("Gate" + gate).GetComponent<BoxCollider>().enabled));
        Assert.Contains("quality 4,", Player.Screen());
        Type("wait 1");
        // Level 2 starts with 150 seconds, so after one second the timer shows 149.
        Assert.Equal("149", TimeLeft);
        // Every audio source under the shared parent must be routed to the mixer group named Sfx.
        Assert.All(Find("All Audio Sources").GetComponentsInChildren<AudioSource>(), source => Assert.Equal("Sfx", source.outputAudioMixerGroup.name));
    }

    [Fact]
    public void WeatherIsSunnySnowOrRainWithItsTexturesSkyEffectsAndLight()
    {
        ToLevel(1);
        HashSet<string> skies = new HashSet<string>();
        // Weather is picked again on each scene load. The loop stops once all three sky names have
        // been seen, and the cap of 200 loads keeps it from running on without end.
        for (int load = 0; load < 200 && skies.Count < 3; load++)
        {
            Load("GamePlay");
            string sky = RenderSettings.skybox.name;
            skies.Add(sky);
            Transform truck = Find("Truck1").transform;
            // Each load must match its sky: snow and rain effects on the truck only under their
            // own sky, light intensity 1 when sunny and 0.3 otherwise, and a Snow ground texture
            // only under snow, Grass otherwise.
            Assert.Equal(sky == "SnowSky", truck.Find("Snow").gameObject.activeSelf);
            Assert.Equal(sky == "RainSky", truck.Find("Rain").gameObject.activeSelf);
            Assert.Equal(sky == "SunnySky" ? 1f : 0.3f, Find("DirLight").GetComponent<Light>().intensity);
            Assert.Equal(sky == "SnowSky" ? "Snow" : "Grass", Find("Terrain").GetComponent<Terrain>().terrainData.splatPrototypes[0].texture.name);
        }
        Assert.Equal(new[] { "RainSky", "SnowSky", "SunnySky" }, skies.OrderBy(sky => sky));
        // Printed keeps the lines of every load, so this only shows that some load played a sound
        // on DirLight.
        Assert.Contains("Sound DirLight plays", Printed);
    }

    [Fact]
    public void CountdownShowsEachSecondAndAtZeroFailsPausedAndStops()
    {
        // Level 14 starts with 80 seconds: one second leaves 79, 78 more leave 1, and the last
        // second reaches 0 and fails the level.
        ToLevel(14);
        Type("wait 1");
        Assert.Equal("79", TimeLeft);
        Type("wait 78");
        Assert.Equal("1", TimeLeft);
        Assert.False(Active("LevelFailPanel"));
        Type("wait 1");
        Assert.Equal("0", TimeLeft);
        Assert.True(Active("LevelFailPanel"));
        Assert.False(Active("PlayPanel"));
        Assert.StartsWith("Left", Sprite(Find("GameAdOnLeft")));
        Assert.Equal(1, Count("Interstitial interstitial-ad-unit shown"));
        Assert.Equal(0, Time.timeScale);
        // Time is stopped on the fail screen, so five more seconds change neither the timer nor
        // the count of interstitials shown.
        Type("wait 5");
        Assert.Equal("0", TimeLeft);
        Assert.Equal(1, Count("Interstitial interstitial-ad-unit shown"));
    }

    [Fact]
    public void PauseResumeSteerAndPromoButtons()
    {
        ToLevel(1);
        // The two seconds waited while paused do not count, which is why the timer reads 119 after
        // resuming and one more second.
        Type("send PlayUI OnPauseClick", "wait 2");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("PausePanel"));
        Assert.False(Active("PlayPanel"));
        Assert.Equal("", TimeLeft);
        string left = Sprite(Find("GameAdOnLeft")), right = Sprite(Find("GameAdOnRight"));
        Type("send PlayUI OnLeftAdButtonClick", "send PlayUI OnRightAdButtonClick");
        // The promo number is the sprite name's last digit plus one, so a sprite name ending in 0
        // opens the page for left1.
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.promo.left" + (left[^1] - '0' + 1) + "\n", Printed);
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.promo.right" + (right[^1] - '0' + 1) + "\n", Printed);
        Type("send PlayUI OnResumeClick", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Active("PlayPanel"));
        Assert.Equal("119", TimeLeft);

        // Each call toggles the steering mode: the first shows the Arrow sprite, the second shows
        // Steer again.
        Type("send PlayUI SwitchBtweenTiltSteer");
        Assert.Equal("Arrow", Sprite(Find("ArrowSteer")));
        Type("send PlayUI SwitchBtweenTiltSteer");
        Assert.Equal("Steer", Sprite(Find("ArrowSteer")));
    }

    [Fact]
    public void ReplayContinueNextLevelAndHomeLeaveTheLevel()
    {
        ToLevel(1);
        GameObject level = Find("PlayUI");
        Type("send PlayUI OnPauseClick", "send PlayUI OnReplay");
        // A replay reloads the scene, so PlayUI is a new object, and the time scale is back to 1
        // after the pause.
        Assert.NotSame(level, Find("PlayUI"));
        Assert.Equal(1, Time.timeScale);

        // Continuing from level 1 stores level 2 and loads it, which brings up Truck6 as level 2's
        // truck.
        Type("send PlayUI OnLevelCompleteReplay");
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.True(Active("Truck6"));
        // Level 15 is the last: continuing replays it.
        PlayerPrefs.SetInt("Level", 15);
        Type("send PlayUI OnLevelCompleteReplay");
        Assert.Equal(15, PlayerPrefs.GetInt("Level"));
        Assert.True(Active("Truck3"));

        // Next level goes to the menu's level list, previewing level 1's WoodBarrels, and clears
        // its static flag once it is used.
        Type("send PlayUI OnNextLevel");
        Assert.True(Active("LevelsPanel"));
        Assert.True(Active("WoodBarrels"));
        Assert.False(PlayUI.IsNextLevelButtonClick);

        // After a truck is chosen, Home passes through the Loading scene; Skip plus four seconds
        // reaches the main menu, and the home flag is cleared again.
        Type("send MainMenu TruckSelection 1", "send PlayUI OnHomeClick");
        Assert.True(Active("Loading"));
        Type("send Loading Skip", "wait 4");
        Assert.True(Active("MainMenuPanel"));
        Assert.False(PlayUI.IsHomeClick);
    }

    [Fact]
    public void GatesOpenAndCloseTheLandslideFallsAndStayingInTheEndCompletesTheLevel()
    {
        ToLevel(1);
        Type("send Truck1 OnTriggerEnter Gate1");
        // EndsWith also checks the order: entering a gate first clears GateClose and then sets
        // GateOpen.
        Assert.EndsWith("Animator Gate1: GateClose = False\nAnimator Gate1: GateOpen = True\n", Printed);
        Type("send Truck1 OnTriggerExit Gate1");
        Assert.EndsWith("Animator Gate1: GateClose = True\n", Printed);
        Type("send Truck1 OnTriggerEnter LandSliding");
        Assert.True(Find("LandSlidingThings").transform.Find("Stones").gameObject.activeSelf);

        // Completion comes between 1.5 and 1.75 seconds after the truck enters the level end, not
        // at once.
        Type("send Truck1 OnTriggerEnter LevelEnd", "wait 1.5");
        Assert.False(Active("LevelCompletePanel"));
        Type("wait 0.25");
        Assert.True(Active("LevelCompletePanel"));
        Assert.False(Active("PlayPanel"));
        Assert.StartsWith("Right", Sprite(Find("GameAdOnRight")));
        Assert.Equal(1, Count("Interstitial interstitial-ad-unit shown"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("T", PlayerPrefs.GetString("LevelTwoUnL"));
    }

    [Fact]
    public void CompletingLevels1To14UnlocksTheNextAndLevel15NothingMore()
    {
        ToLevel(1);
        GamePlay truck = Find("Truck1").GetComponent<GamePlay>();
        for (int level = 1; level <= 14; level++)
        {
            PlayerPrefs.SetInt("Level", level);
            truck.UnlockLevels();
            // Unlocks add up over the loop. Key index 0 belongs to level 2, so finishing level n
            // makes the first n keys "T": for level 3, the keys of levels 2, 3 and 4 are set and
            // the rest are still empty.
            Assert.Equal(MenuTests.UnlockKeys.Select((key, index) => index < level ? "T" : ""), MenuTests.UnlockKeys.Select(PlayerPrefs.GetString));
        }
        PlayerPrefs.SetInt("Level", 15);
        // Comparing the raw prefs file before and after shows that finishing level 15 writes no
        // key at all.
        string stored = Stored;
        truck.UnlockLevels();
        Assert.Equal(stored, Stored);
    }

    [Fact]
    public void ABarrelOnTheGroundStopsTheTimerAndFailsFiveSecondsLater()
    {
        ToLevel(1);
        // The barrel lands two seconds in, at 118 seconds left. The timer stays at 118 and the
        // fail panel appears exactly five seconds later, not at 4.9.
        Type("wait 2", "send Ground OnCollisionEnter Barrels");
        Assert.False(Active("PlayPanel"));
        Type("wait 4.9");
        Assert.False(Active("LevelFailPanel"));
        Assert.Equal("118", TimeLeft);
        Type("wait 0.1");
        Assert.True(Active("LevelFailPanel"));
        Assert.StartsWith("Left", Sprite(Find("GameAdOnLeft")));
        Assert.Equal(1, Count("Interstitial interstitial-ad-unit shown"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void TheFailSequenceRunsOnceForSeveralBarrelsAndNotForOtherHits()
    {
        ToLevel(1);
        // A hit on the ground by anything other than the barrels starts no fail sequence, even
        // after six seconds.
        Type("send Ground OnCollisionEnter Gate1", "wait 6");
        Assert.True(Active("PlayPanel"));
        Assert.False(Active("LevelFailPanel"));
        // Three barrel hits, two of them at once, still lead to only one interstitial request and
        // one show.
        Type("send Ground OnCollisionEnter Barrels", "send Ground OnCollisionEnter Barrels", "wait 6",
            "send Ground OnCollisionEnter Barrels", "wait 6");
        Assert.True(Active("LevelFailPanel"));
        Assert.Equal(1, Count("Interstitial interstitial-ad-unit shown"));
        Assert.Equal(1, Count("Interstitial interstitial-ad-unit requested"));
    }

    [Fact]
    public void ThePointerTurnsToTheLevelEndEveryFrame()
    {
        ToLevel(1);
        Type("wait 0.1");
        // Through LookRotation, a level-end direction with x:z of 300:400 and no height gives yaw
        // atan2(300, 400) / 2 ≈ 0.322 rad and pitch 0, so y = sin(0.322) ≈ 0.316.
        Assert.Equal(Math.Sin(Math.Atan2(300, 400) / 2), Find("Pointer").transform.rotation.y, 4);
        Find("LevelEnd").transform.position = new Vector3(-400, 0, 0);
        Type("wait 0.1");
        // With the direction pointing along -x, the yaw is atan2(-400, 0) / 2 = -π/4, so y = -√0.5
        // and w = cos(π/4) = √0.5.
        Assert.Equal(-Math.Sqrt(0.5), Find("Pointer").transform.rotation.y, 4);
        Assert.Equal(Math.Sqrt(0.5), Find("Pointer").transform.rotation.w, 4);
    }
}
