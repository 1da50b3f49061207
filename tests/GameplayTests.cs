/*
 * Plays levels of scene 1 through command strings and checks the resulting panels, prefs, time
 * scale and positions. Each test starts from Game's fresh state and loads a level with chosen
 * prefs. "wait" advances time in 1/60 s frames, and objects are then inspected by name. Paired
 * waits bracket the moment of a change, with one check just before it and one just after.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : Game
{
    /// <summary>
    /// The local height of a forklift's first child is what the fork commands are expected to move.
    /// </summary>
    static float ForkHeight(string forklift) => Obj(forklift).transform.GetChild(0).localPosition.y;

    [Fact]
    public void G1_LevelStart()
    {
        // Level 30 with vehicle 1 and no TrainUserDb pref shows training and sets the pref to 1,
        // so a later load skips training, as the next theory checks.
        Load(1, ("LevelNo", 30), ("SelectedVehicle", 1));
        Assert.True(Shown("TrainingPanel") && Shown("Loading") && !Shown("GamePlay"));
        Assert.Equal(1, Pref("TrainUserDb"));
        Assert.True(Shown("Forklift1") && !Shown("Forklift0"));
        Assert.True(Shown("Pallet1") && Shown("Pallet2") && !Shown("Pallet3"));

        // 1.45 s is 87 frames and 0.05 s is 3 more: the loading screen must last through the first
        // wait and be gone after the second.
        Play("wait 1.45");
        Assert.True(Shown("Loading"));
        Play("wait 0.05");
        Assert.True(!Shown("Loading") && Shown("GamePlay") && Shown("PalletMsg1") && !Shown("PauseBtn"));
        // LevelNo 30 is expected to bring in the object Level31 under Environment, as level 3
        // brings Level4 in G5.
        Assert.Equal(Obj("Environment").transform, GameObject.Find("Level31").transform.parent);
        // Vehicle 1 starts at (2, 0, -3), and the full map sits on MapPose facing +x.
        Assert.True(Vector3.Distance(new Vector3(2, 0, -3), Obj("Forklift1").transform.position) < 1e-4);
        Assert.True(Vector3.Distance(Obj("MapPose").transform.position, Obj("FullMap").transform.position) < 1e-4);
        Assert.True(Vector3.Distance(new Vector3(1, 0, 0), Obj("FullMap").transform.forward) < 1e-4);

        // PalletMsg1 gives way to the pause button between 3.45 s and 3.5 s after loading ends.
        Play("wait 3.45");
        Assert.True(Shown("PalletMsg1") && !Shown("PauseBtn"));
        Play("wait 0.05");
        Assert.True(!Shown("PalletMsg1") && Shown("PauseBtn"));
    }

    /// <summary>
    /// Level 24 shows one pallet and level 50 all three. Because TrainUserDb is already 1, training
    /// stays hidden. With no SelectedVehicle pref, Forklift0 is the one used.
    /// </summary>
    [Theory]
    [InlineData(24, true, false, false)]
    [InlineData(50, true, true, true)]
    public void G1_PalletsByLevelBandAndTrainingOnlyOnce(int levelNo, bool pallet1, bool pallet2, bool pallet3)
    {
        Load(1, ("LevelNo", levelNo), ("TrainUserDb", 1));
        Assert.Equal((pallet1, pallet2, pallet3), (Shown("Pallet1"), Shown("Pallet2"), Shown("Pallet3")));
        Assert.False(Shown("TrainingPanel"));
        Assert.True(Shown("Forklift0") && !Shown("Forklift1"));
    }

    [Fact]
    public void G2_PauseAndResume()
    {
        // Pausing sets PauseAdCallDB and mutes the audio at once. The time scale reaches 0 only
        // between 0.25 s and 0.3 s later, and the log proves the ad call.
        Level(3);
        Play("click GameController Paused");
        Assert.True(Shown("Pause") && !Shown("GamePlay"));
        Assert.Equal((1, 0f), (Pref("PauseAdCallDB"), AudioListener.volume));
        Play("wait 0.25");
        Assert.Equal(1f, Time.timeScale);
        Play("wait 0.05");
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("Ad shown for PauseAdCallDB", Log);

        Play("click GameController Resume");
        Assert.True(!Shown("Pause") && Shown("GamePlay"));
        Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
    }

    [Fact]
    public void G3_MissionFailed()
    {
        Level(3);
        // Destination touching Ground is expected to fail the mission and set the failure ad pref.
        Play("touch Destination Ground");
        Assert.True(Shown("GameOver") && !Shown("GamePlay"));
        Assert.Equal(1, Pref("LvlFailedAdCallDB"));
        Play("wait 0.3");
        Assert.Equal(0f, Time.timeScale);

        // By now the pref reads 0 again, and a second failure must neither show GameOver nor set
        // the pref.
        Obj("GameOver").SetActive(false);
        Play("touch Destination Ground");
        Assert.False(Shown("GameOver"));
        Assert.Equal(0, Pref("LvlFailedAdCallDB"));
    }

    [Fact]
    public void G4_MissionComplete()
    {
        // Completing level 40 is expected to set UnlockLvl42 and the completion ad pref, then stop
        // time within 0.3 s.
        Level(40, ("count", 8));
        Play("touch Forklift0 FinalPoint");
        Assert.True(Shown("LevelClear") && !Shown("GamePlay"));
        Assert.Equal((1, 1), (Pref("UnlockLvl42"), Pref("LvlCompleteAdCallDB")));
        Play("wait 0.3");
        Assert.Equal(0f, Time.timeScale);

        // A second MissionComplete call must not bring back the panel once it has been hidden.
        Obj("LevelClear").SetActive(false);
        Get<LevelSelector>("GameController").MissionComplete();
        Assert.False(Shown("LevelClear"));
    }

    [Fact]
    public void G5_RestartMenuAndNext()
    {
        LevelSelector first = Level(3);
        // Restart must rebuild the scene: the controller is a new instance, Level4 exists again
        // and time runs at scale 1.
        Play("touch Destination Ground", "wait 0.5", "click GameController Restart", "wait 0.1");
        Assert.NotSame(first, Get<LevelSelector>("GameController"));
        Assert.NotNull(GameObject.Find("Level4"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("Activity indicator on (Small)", Log);

        // Menu unloads the level and leaves the main menu's playScreenCanvas shown.
        Play("click GameController Menu", "wait 0.1");
        Assert.Null(GameObject.Find("GameController"));
        Assert.True(Shown("playScreenCanvas"));

        Level(3);
        // Next is expected to open mode selection, hide playScreenCanvas and leave NextDB at 0.
        Play("click GameController Next", "wait 0.1");
        Assert.True(Shown("ModeSelectionCanvas") && !Shown("playScreenCanvas"));
        Assert.Equal(0, Pref("NextDB"));
    }

    [Fact]
    public void G6_Fork()
    {
        Level(3, ("SelectedVehicle", 1));
        // ForkFunctions 2 and then 3, a second each, bring vehicle 1's fork to 0.5. Then 0 and 1
        // bring it to 0.25, while the unselected Forklift0 stays at 0.
        Play("click GameController ForkFunctions 2", "wait 1", "click GameController ForkFunctions 3", "wait 1");
        Assert.Equal(0.5f, ForkHeight("Forklift1"), 3);
        Play("click GameController ForkFunctions 0", "wait 0.5", "click GameController ForkFunctions 1", "wait 1");
        Assert.Equal(0.25f, ForkHeight("Forklift1"), 3);
        Assert.Equal(0f, ForkHeight("Forklift0"));

        // Button 5 does nothing until "joystick on". After that, one held second takes the fork
        // from 0.25 to 0.75, and two seconds of button 4 bring it to 0.
        Play("press joystick button 5", "wait 1", "release joystick button 5", "wait 1");
        Assert.Equal(0.25f, ForkHeight("Forklift1"), 3);
        Play("joystick on", "wait 0.1", "press joystick button 5", "wait 1", "release joystick button 5", "wait 1");
        Assert.Equal(0.75f, ForkHeight("Forklift1"), 2);
        Play("press joystick button 4", "wait 2", "release joystick button 4");
        Assert.Equal(0f, ForkHeight("Forklift1"));
    }

    [Fact]
    public void G7_Speed()
    {
        Level(3, ("SelectedVehicle", 1));
        // A slider value of 0.5 is expected to give speed 5 to the selected vehicle only, and one
        // second of driving to end at (2, 0, -8).
        Play("slide SpeedSlider 0.5", "wait 1");
        Assert.Equal(5f, Get<controllSpeed>("Forklift1").speed);
        Assert.Equal(0f, Get<controllSpeed>("Forklift0").speed);
        Assert.True(Vector3.Distance(new Vector3(2, 0, -8), Obj("Forklift1").transform.position) < 1e-3);
    }

    [Fact]
    public void G8_FuelBar()
    {
        LevelSelector controller = Level(3);
        // A Lifenumber of 5 must read as a half-full bar. At 0 the bar is empty and the reward
        // panel offers extra fuel.
        controller.Lifenumber = 5;
        Play("wait 0.1");
        Assert.Equal(0.5f, Get<Scrollbar>("Lifebar").size);
        Assert.False(Shown("RewardPanel"));

        Play("set GameController Lifenumber 0", "wait 0.1");
        Assert.Equal(0f, Get<Scrollbar>("Lifebar").size);
        Assert.True(Shown("RewardPanel"));
        Assert.Equal("Get Extra Life Fuel", Get<Text>("RewardTitleText").text);

        // Setting LanguageSet to 1 must change the title within 0.1 s, without a reload.
        PlayerPrefs.SetInt("LanguageSet", 1);
        Play("wait 0.1");
        Assert.Equal("获得额外的生命燃料", Get<Text>("RewardTitleText").text);
    }

    [Fact]
    public void G9_ExtraTime()
    {
        // 3.5 s into level 30 the timer is shown, reads about 115 and is displayed as its whole
        // part.
        Level(30);
        Play("wait 3.5");
        Assert.True(Shown("TimerImage"));
        Assert.InRange(Get<carTrouble>("CarTrouble").Timer, 114.9f, 115.1f);
        Assert.Equal(((int)Get<carTrouble>("CarTrouble").Timer).ToString(), Get<Text>("TimerTxt").text);

        // From 1 the timer must run out between 0.9 s and 1.1 s later, then offer extra time and
        // stay at 0.
        Play("set CarTrouble Timer 1", "wait 0.9");
        Assert.False(Shown("RewardPanel"));
        Play("wait 0.2");
        Assert.True(Shown("RewardPanel"));
        Assert.Equal("Get Extra Time", Get<Text>("RewardTitleText").text);
        Assert.Equal(0f, Get<carTrouble>("CarTrouble").Timer);
    }

    [Fact]
    public void G9_NoTimerUpToLevel24()
    {
        // Level 24 has no CarTrouble, so 125 s, longer than the timer reads in G9, passes without
        // a timer or a reward panel.
        Level(24);
        Play("wait 125");
        Assert.Null(GameObject.Find("CarTrouble"));
        Assert.False(Shown("TimerImage") || Shown("RewardPanel"));
    }

    [Fact]
    public void G10_Rewards()
    {
        LevelSelector controller = Level(30);
        // Accepting the fuel reward sets Lifenumber to 8 and logs the reward ad. Accepting again
        // after the timer runs out from 0.5 is expected to set the timer to about 60 without
        // failing the mission.
        Play("wait 3.5", "set GameController Lifenumber 0", "wait 0.1", "click GameController WatchReward_Yes", "wait 0.1");
        Assert.Equal(8, controller.Lifenumber);
        Assert.False(Shown("RewardPanel"));
        Assert.Contains("Ad shown for RewardAdCallDB", Log);

        Play("set CarTrouble Timer 0.5", "wait 0.6", "click GameController WatchReward_Yes", "wait 0.1");
        Assert.False(Shown("RewardPanel"));
        Assert.InRange(Get<carTrouble>("CarTrouble").Timer, 59.8f, 60f);
        Assert.False(Shown("GameOver"));
    }

    /// <summary>
    /// Both refusing and a RewardWacthed pref of 2 must fail the mission with Lifenumber at 0 and
    /// stop time 0.3 s later.
    /// </summary>
    [Theory]
    [InlineData("click GameController WatchReward_No")]
    [InlineData("pref RewardWacthed 2")]
    public void G10_NoOrARefusedRewardFailsTheMission(string answer)
    {
        LevelSelector controller = Level(3);
        Play("set GameController Lifenumber 0", "wait 0.1", answer, "wait 0.1");
        Assert.True(Shown("GameOver") && !Shown("RewardPanel"));
        Assert.Equal(0, controller.Lifenumber);
        Play("wait 0.3");
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void G11_Pallets()
    {
        LevelSelector controller = Level(30);
        // One drop must count in both the controller and the total pref. A tenth of a second later
        // Pallet1 and Pallet2 are hidden and Pallet3 is shown.
        Play("touch Pallet DropPlace");
        Assert.Equal((1, 1), (controller.PalletCounter, Pref("TotalPalletDB")));
        Play("wait 0.1");
        Assert.True(!Shown("Pallet1") && !Shown("Pallet2") && Shown("Pallet3"));

        // After fork commands 2, 3 and 0, the drop message is due between 0.9 s and 1.1 s after
        // the last command, and PalletDropBool then reads false.
        Play("click GameController ForkFunctions 2", "wait 1", "click GameController ForkFunctions 3", "click GameController ForkFunctions 0", "wait 0.9");
        Assert.False(Shown("PalletDropMsg"));
        Play("wait 0.2");
        Assert.True(Shown("PalletDropMsg"));
        Assert.False(controller.forkOperationsScript.PalletDropBool);

        // Leaving the drop place and touching it again must not count a second pallet.
        Play("leave Pallet DropPlace", "touch Pallet DropPlace");
        Assert.Equal((1, 1), (controller.PalletCounter, Pref("TotalPalletDB")));
    }

    [Fact]
    public void G11_PalletsLeftFromLevel50AndNoDropMessageAfterFailing()
    {
        // From level 55 on, the shown pallets follow PalletCounter: 1 hides Pallet1, and 2 also
        // hides Pallet2.
        LevelSelector controller = Level(55);
        controller.PalletCounter = 1;
        Play("wait 0.1");
        Assert.True(!Shown("Pallet1") && Shown("Pallet2") && Shown("Pallet3"));
        controller.PalletCounter = 2;
        Play("wait 0.1");
        Assert.True(!Shown("Pallet1") && !Shown("Pallet2") && Shown("Pallet3"));

        // Once the mission has failed, setting PalletDropBool by hand must not show the drop
        // message.
        Play("touch Pallet DropPlace", "touch Destination Ground");
        controller.forkOperationsScript.PalletDropBool = true;
        Play("wait 0.1");
        Assert.False(Shown("PalletDropMsg"));
    }
}
