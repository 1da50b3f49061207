/*
 * Scripted xUnit tests for the main menu, loaded with Load(0) through the inherited Game harness.
 * Each test may first set device facts such as memory size, language or runtime platform, then
 * loads with seeded preferences. It drives the MainMenu object with click and press commands and
 * checks which canvases are shown, along with saved preferences, label texts, audio state and
 * logged lines. Menu handlers are reached by method name plus an option index, so the tests pin
 * down which index does what on each screen. Several tests reach a screen by the same chain of
 * clicks a player would make before asserting on it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
    /// <summary>
    /// Returns the text of the Text component on the named object, so several labels can be
    /// compared in one assertion.
    /// </summary>
    static string Text(string name) => Get<Text>(name).text;

    [Fact]
    public void M1_Start()
    {
        // 2048 MB of memory gives quality level 2, while 1500 in the next test gives level 0.
        // Traditional Chinese sets LanguageSet to 1.
        SystemInfo.systemMemorySize = 2048;
        Application.systemLanguage = SystemLanguage.ChineseTraditional;
        // With no firstTime key, the first-run keys are written as 1 and the labels show the
        // seeded score and pallets. NextDB 1 opens mode selection instead of the play screen and
        // is then reset to 0.
        Load(0, ("TotalScoreDB", 7000), ("TotalPalletDB", 12), ("NextDB", 1));

        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.Equal(1, Pref("LanguageSet"));
        Assert.All(new[] { "firstTime", "Sound", "Music", "LevelsCleared", "Vehicle0" }, key => Assert.Equal(1, Pref(key)));
        Assert.Equal(new[] { "7000", "12", "7000" }, new[] { "cashPlaceHolder", "PalletsDeliverShow", "ScoreShow" }.Select(Text));
        Assert.True(Obj("SoundOn").activeSelf && !Obj("SoundOff").activeSelf && !Obj("MusicOff").activeSelf);
        Assert.True(Get<AudioSource>("musicSource").isPlaying);
        Assert.Equal(1f, AudioListener.volume);
        Assert.True(Shown("ModeSelectionCanvas") && !Shown("playScreenCanvas"));
        Assert.Equal(0, Pref("NextDB"));
    }

    [Fact]
    public void M1_SmallMemoryOtherLanguageAndSavedSettingsMuted()
    {
        SystemInfo.systemMemorySize = 1500;
        Application.systemLanguage = SystemLanguage.English;
        // The saved Sound and Music values of 0 are kept, which mutes the listener and stops the
        // music. English resets LanguageSet to 0 despite the saved 1, and with firstTime already
        // present LevelsCleared is never created.
        Load(0, ("firstTime", 1), ("Sound", 0), ("Music", 0), ("LanguageSet", 1));

        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.Equal(0, Pref("LanguageSet"));
        Assert.True(Obj("SoundOff").activeSelf && !Obj("SoundOn").activeSelf && Obj("MusicOff").activeSelf && !Obj("MusicOn").activeSelf);
        Assert.False(Get<AudioSource>("musicSource").isPlaying);
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(Shown("playScreenCanvas"));
        Assert.False(PlayerPrefs.HasKey("LevelsCleared"));
    }

    [Fact]
    public void M2_PlayScreen()
    {
        Load(0);
        // On the play screen, option 1 opens mode selection and 2 opens settings with both toggles
        // on. Options 4 and 8 each log an OpenURL, 9 only logs an invalid-argument error without
        // quitting, and 0 quits.
        Play("click MainMenu playScreenOptions 1", "wait 0.1");
        Assert.True(Shown("ModeSelectionCanvas") && !Shown("playScreenCanvas"));

        Play("click MainMenu modeSelectionScreenOptions 0", "click MainMenu playScreenOptions 2", "wait 0.1");
        Assert.True(Shown("settingsScreenCanvas") && Shown("SoundOn") && Shown("MusicOn"));

        Play("click MainMenu playScreenOptions 4", "click MainMenu playScreenOptions 8", "click MainMenu playScreenOptions 9");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.bmxfreestylegame", Log);
        Assert.Contains("OpenURL market://details?id=com.example.forklift", Log);
        Assert.Contains("Invalid argument in Play Screen Dialogue", Log);
        Assert.False(Engine.Quit);

        Play("click MainMenu playScreenOptions 0");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void M3_Settings()
    {
        Load(0);
        // Settings option 1 toggles Sound between 0 and 1 together with the listener volume and
        // the on/off icons. Option 2 does the same for Music and starts or stops musicSource, and
        // option 0 returns to the play screen.
        Play("click MainMenu playScreenOptions 2", "click MainMenu settingsScreenOptions 1");
        Assert.Equal((0, 0f), (Pref("Sound"), AudioListener.volume));
        Assert.True(Shown("SoundOff") && !Shown("SoundOn"));
        Play("click MainMenu settingsScreenOptions 1");
        Assert.Equal((1, 1f), (Pref("Sound"), AudioListener.volume));
        Assert.True(!Shown("SoundOff") && Shown("SoundOn"));

        Play("click MainMenu settingsScreenOptions 2");
        Assert.True(Pref("Music") == 0 && Shown("MusicOff") && !Shown("MusicOn") && !Get<AudioSource>("musicSource").isPlaying);
        Play("click MainMenu settingsScreenOptions 2");
        Assert.True(Pref("Music") == 1 && !Shown("MusicOff") && Shown("MusicOn") && Get<AudioSource>("musicSource").isPlaying);

        Play("click MainMenu settingsScreenOptions 0", "wait 0.1");
        Assert.True(Shown("playScreenCanvas") && !Shown("settingsScreenCanvas"));
    }

    [Fact]
    public void M4_Modes()
    {
        Load(0);
        // Mode selection options 2, 3 and 4 store mode 0, 1 and 2 and open the matching level
        // canvas. Level option 0 goes back to mode selection, and mode option 0 goes back to the
        // play screen.
        foreach (var (option, mode, canvas) in new[] { (2, 0, "levelScreenCanvas"), (3, 1, "levelScreenCanvasStunt"), (4, 2, "levelScreenCanvasFreeRoam") })
        {
            Play("click MainMenu playScreenOptions 1", "click MainMenu modeSelectionScreenOptions " + option, "wait 0.1");
            Assert.Equal(mode, Pref("mode"));
            Assert.True(Shown(canvas) && !Shown("ModeSelectionCanvas"));
            Play("click MainMenu levelScreenOption 0", "wait 0.1");
            Assert.True(Shown("ModeSelectionCanvas") && !Shown(canvas));
            Play("click MainMenu modeSelectionScreenOptions 0", "wait 0.1");
            Assert.True(Shown("playScreenCanvas"));
        }
    }

    [Fact]
    public void M5_Levels()
    {
        Load(0);
        // Selecting level index 3 stores LevelNo 3 as is and moves straight to vehicle selection.
        Play("click MainMenu playScreenOptions 1", "click MainMenu modeSelectionScreenOptions 2", "click MainMenu selectLevel 3", "wait 0.1");
        Assert.Equal(3, Pref("LevelNo"));
        Assert.True(Shown("vehicleSelectionCanvas") && !Shown("levelScreenCanvas"));

        // After Escape returns to the levels, selecting index 5 and then level option 1 stores
        // LoadLevel 6, one above the index. It lands on the owned default Yard Lifter, so no buy
        // button shows.
        Play("press Escape", "wait 0.1", "click MainMenu selectLevel 5", "click MainMenu levelScreenOption 1");
        Assert.Equal(6, Pref("LoadLevel"));
        Assert.True(Shown("vehicleSelectionCanvas") && Shown("Vehicle0") && !Shown("buyButton"));
        Assert.Equal(new[] { "Yard Lifter", "20 km/h", "0" }, new[] { "vehicleNameText", "topSpeedPlaceHolder", "vehiclePricePlaceHolder" }.Select(Text));

        // One background load serves every pick: the play goes to the last level picked.
        Play("click MainMenu carSelectionOptions 1", "wait 0.1");
        Assert.NotNull(GameObject.Find("Level6"));
    }

    [Fact]
    public void M6_Vehicles()
    {
        Load(0, ("TotalScoreDB", 25000));
        // Option 3 steps to the next vehicle; with 25000 cash the 20000 Dock Hauler is shown with
        // its buy button.
        Play("click MainMenu selectLevel 0", "wait 0.1", "click MainMenu carSelectionOptions 3");
        Assert.True(Shown("Vehicle1") && !Shown("Vehicle0") && Shown("buyButton"));
        Assert.Equal(new[] { "Dock Hauler", "26 km/h", "3.2 s", "Normal", "20000" },
            new[] { "vehicleNameText", "topSpeedPlaceHolder", "accelerationPlaceHolder", "handlingPlaceHolder", "vehiclePricePlaceHolder" }.Select(Text));

        // Buy option 4 marks Vehicle1 owned and takes its price from the score: 25000 minus 20000
        // leaves 5000, which the cash label shows, and the buy button hides.
        Play("click MainMenu carSelectionOptions 4");
        Assert.Equal((1, 5000, "5000"), (Pref("Vehicle1"), Pref("TotalScoreDB"), Text("cashPlaceHolder")));
        Assert.False(Shown("buyButton"));

        // Option 0 leaves vehicle selection for mode selection.
        Play("click MainMenu carSelectionOptions 0");
        Assert.True(Shown("ModeSelectionCanvas") && !Shown("vehicleSelectionCanvas"));
    }

    [Fact]
    public void M6_BrowsingWrapsAroundAndBuyingWithoutCashShowsTheMessageForTenSeconds()
    {
        Load(0, ("TotalScoreDB", 100));
        // Option 2 steps back from the first vehicle and wraps around to Vehicle2.
        Play("click MainMenu selectLevel 0", "wait 0.1", "click MainMenu carSelectionOptions 2");
        Assert.True(Shown("Vehicle2") && !Shown("Vehicle0"));
        Assert.Equal("Heavy Stacker", Text("vehicleNameText"));

        // With 100 cash the purchase changes no preference and shows the message for ten seconds:
        // still shown after 9.9, hidden after 10.0.
        Play("click MainMenu carSelectionOptions 4");
        Assert.Equal((0, 100), (Pref("Vehicle2"), Pref("TotalScoreDB")));
        Assert.True(Shown("displayMessageText"));
        Assert.Equal("Not enough cash", Text("MessageText"));
        Play("wait 9.9");
        Assert.True(Shown("displayMessageText"));
        Play("wait 0.1");
        Assert.False(Shown("displayMessageText"));

        // Option 3 from the last vehicle wraps forward to Vehicle0, which is owned, so no buy
        // button shows.
        Play("click MainMenu carSelectionOptions 3");
        Assert.True(Shown("Vehicle0") && !Shown("Vehicle2") && !Shown("buyButton"));
    }

    [Fact]
    public void M7_Play()
    {
        Load(0, ("TotalScoreDB", 900));
        Play("click MainMenu selectLevel 4", "wait 0.1", "click MainMenu carSelectionOptions 1");
        // Playing with the owned default vehicle stores SelectedVehicle 0 and InitDBs 1, leaves
        // the score untouched and shows the loading canvas. A moment later the menu is gone and
        // Level5 is present, one above selected index 4.
        Assert.Equal((0, 1, 900), (Pref("SelectedVehicle"), Pref("InitDBs"), Pref("TotalScoreDB")));
        Assert.True(Shown("loadingScrenCanvas") && !Shown("vehicleSelectionCanvas"));

        Play("wait 0.1");
        Assert.Null(GameObject.Find("MainMenu"));
        Assert.NotNull(GameObject.Find("GameController"));
        Assert.NotNull(GameObject.Find("Level5"));
    }

    [Fact]
    public void M7_AVehicleNotOwnedIsNotPlayed()
    {
        // With InitDBs seeded to 1, browsing to the unowned Vehicle1 and pressing play shows the
        // buy message and keeps the menu loaded.
        Load(0, ("InitDBs", 1));
        Play("click MainMenu selectLevel 4", "wait 0.1", "click MainMenu carSelectionOptions 3", "click MainMenu carSelectionOptions 1", "wait 0.1");
        Assert.True(Shown("displayMessageText") && Shown("vehicleSelectionCanvas"));
        Assert.Equal("Buy this vehicle first", Text("MessageText"));
        Assert.NotNull(GameObject.Find("MainMenu"));
    }

    [Fact]
    public void M8_BackKey()
    {
        Load(0);
        // Escape backs out one screen at a time: settings and the level screen return to the play
        // screen, and vehicle selection returns to the level screen.
        Play("click MainMenu playScreenOptions 2", "wait 0.1", "press Escape", "wait 0.1");
        Assert.True(Shown("playScreenCanvas") && !Shown("settingsScreenCanvas"));

        Play("click MainMenu playScreenOptions 1", "click MainMenu modeSelectionScreenOptions 2", "wait 0.1", "press Escape", "wait 0.1");
        Assert.True(Shown("playScreenCanvas") && !Shown("levelScreenCanvas"));

        Play("click MainMenu selectLevel 1", "wait 0.1", "press Escape", "wait 0.1");
        Assert.True(Shown("levelScreenCanvas") && !Shown("vehicleSelectionCanvas"));

        // From the level screen the first Escape only returns to the play screen, and releasing it
        // quits nothing; a second press on the play screen quits.
        Play("press Escape", "wait 0.1", "release Escape", "wait 0.1");
        Assert.False(Engine.Quit);
        Play("press Escape", "wait 0.1");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void M9_Panels()
    {
        Load(0);
        foreach (var (open, close, panel) in new[] { ("AchivementsBtn_Click", "AchivementsBtn_BackClick", "AchivementPanel"), ("InnAppBtn_Click", "InnAppBtn_BackClick", "InAppPanel") })
        {
            // Each opened panel hides the play screen, and its back handler shows it again.
            Play("click MainMenu " + open);
            Assert.True(Shown(panel) && !Shown("playScreenCanvas"));
            Play("click MainMenu " + close);
            Assert.True(!Shown(panel) && Shown("playScreenCanvas"));
        }
        Play("click MainMenu SocialPanel_Click");
        Assert.True(Shown("SocialPanel"));
        Play("click MainMenu SocialPanel_Back_Click");
        Assert.False(Shown("SocialPanel"));

        // The ad cash canvas is switched on directly, since no click here opens it; its back
        // button hides it and shows vehicle selection.
        Obj("adCashCanvas").SetActive(true);
        Play("click MainMenu NetworkBackButton", "wait 0.1");
        Assert.True(!Shown("adCashCanvas") && Shown("vehicleSelectionCanvas"));
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, "https://play.google.com/store/apps/details?id=com.example.forklift.maze.driver")]
    [InlineData(RuntimePlatform.IPhonePlayer, "https://itunes.apple.com/us/app/forklift-maze-driver-puzzle-18/idYOUR_IOS_APP_ID?ls=1&mt=8")]
    public void M10_Share(RuntimePlatform platform, string store)
    {
        // The store link chosen by platform is appended to each share address. The third share is
        // checked only by its url parameter.
        Application.platform = platform;
        Load(0);
        Play("click MainMenu FBBtn_Click", "click MainMenu g_plusBtn_Click", "click MainMenu TwitterBtn_Click");
        Assert.Contains("OpenURL http://www.facebook.com/sharer/sharer.php?u=" + store, Log);
        Assert.Contains("OpenURL https://plus.google.com/share?url=" + store, Log);
        Assert.Contains("&url=" + store, Log);
    }

    [Fact]
    public void M11_Leaderboards()
    {
        Load(0, ("TotalPalletDB", 12), ("TotalScoreDB", 7000));
        // After 1.2 seconds, sign-in and score reporting have run. The leaderboard call logs the
        // seeded 12 pallets and 7000 score under their ids.
        Play("wait 1.2", "click MainMenu ShowLeaderBoardBtn_Click");
        Assert.Contains("Play Games is the active social platform", Log);
        Assert.Contains("Login Sucess", Log);
        Assert.Contains("Leaderboards: YOUR_PALLETS_LEADERBOARD_ID=12 YOUR_SCORE_LEADERBOARD_ID=7000", Log);

        // Loading the menu again must not sign in a second time: afterwards the log holds exactly
        // one line starting with Signed in.
        Load(0);
        Assert.Single(Log.Split('\n'), line => line.StartsWith("Signed in"));
    }

    [Fact]
    public void M11_OnIPhoneThroughLeaderboardManager()
    {
        Application.platform = RuntimePlatform.IPhonePlayer;
        Load(0, ("TotalPalletDB", 3), ("TotalScoreDB", 40));
        // On iPhone nothing is reported by 1.1 seconds. After 1.2 seconds the leaderboard shows 3
        // pallets and a score of 40 through the iPhone path, with no Play Games lines.
        Play("wait 1.1");
        Assert.DoesNotContain("Reported", Log);
        Play("wait 0.1", "click MainMenu ShowLeaderBoardBtn_Click");
        Assert.Contains("Game Center sign-in: True", Log);
        Assert.DoesNotContain("Play Games", Log);
        Assert.Contains("Leaderboards: com.example.forklift.ldrboard.totalpallets=3 com.example.forklift.ldrboard.totalscore=40", Log);
    }
}
