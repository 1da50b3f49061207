/*
 * Scripted xUnit tests that drive gameplay levels through the inherited Game harness. Each test
 * loads a level with Level or Load, feeds command strings such as touch, hit, wait, set and stay
 * to Play, then asserts on shown objects, component states, render settings and saved preferences.
 * Timing checks bracket an event between two waits, so the thresholds they fix are the gaps
 * between those waits. Key/value pairs passed at load use the same keys later read back with Pref,
 * so tests can check how counters and scores change.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

public class LevelObjectTests : Game
{
    /// <summary>
    /// Reads the material name of the renderer on the object named after the car plus Marker; the
    /// race tests compare these names (First, Second, Third) to see which rank each car displays.
    /// </summary>
    static string Marker(string car) => Get<MeshRenderer>(car + "Marker").material.name;

    [Fact]
    public void L1_Blast()
    {
        Level(3);
        Play("touch Forklift0 Blast");
        Assert.True(Shown("Explosion") && !Shown("Forklift0"));
        // Game over must arrive between 0.13 and 0.15 seconds after the blast: it is absent after
        // this wait and present after the next 0.02.
        Play("wait 0.13");
        Assert.False(Shown("GameOver"));
        Play("wait 0.02");
        Assert.True(Shown("GameOver"));
    }

    [Fact]
    public void L1_SolidHitFailsSoonerAndHidesNothingAndOthersDoNotBlast()
    {
        Level(3);
        // The pallet touching the blast shows neither explosion nor game over, so only the
        // forklift sets it off.
        Play("touch Pallet Blast", "wait 0.2");
        Assert.False(Shown("Explosion") || Shown("GameOver"));
        // A hit ends the game between 0.08 and 0.10 seconds, earlier than the blast's 0.13 to
        // 0.15, and leaves the forklift shown with no explosion.
        Play("hit Forklift0 Blast", "wait 0.08");
        Assert.False(Shown("GameOver"));
        Play("wait 0.02");
        Assert.True(Shown("GameOver") && Shown("Forklift0") && !Shown("Explosion"));
    }

    [Fact]
    public void L2_Bonus()
    {
        Level(3, ("count", 0), ("TotalScoreDB", 100));
        Assert.True(Shown("Point0") && !Shown("Point1"));
        Play("touch Forklift0 Point0");
        // One point adds 1 to count and 5000 to the score, so 100 becomes 5100.
        Assert.Equal((1, 5100), (Pref("count"), Pref("TotalScoreDB")));
        Assert.True(!Shown("Point0") && Shown("Point1"));
        // The collected point is also switched off on the minimap, not just hidden.
        Assert.False(Get<bl_MiniMapItem>("Point0").enabled);
        Assert.False(Shown("LevelClear"));

        // Count is forced to 8 before the final point, which adds another 5000 (5100 to 10100),
        // clears the level and leaves count at 8.
        PlayerPrefs.SetInt("count", 8);
        Play("touch Forklift0 FinalPoint");
        Assert.True(Shown("LevelClear"));
        Assert.Equal((8, 10100), (Pref("count"), Pref("TotalScoreDB")));
    }

    [Fact]
    public void L2_BonusResumesAtTheSavedCountAndTheLastPointShowsNoNext()
    {
        // A saved count of 7 shows Point7 first instead of Point0. Collecting it raises count to
        // 8, shows no next point and does not clear the level, since clearing only follows
        // FinalPoint.
        Level(3, ("count", 7));
        Assert.True(Shown("Point7") && !Shown("Point0"));
        Play("touch Forklift0 Point7");
        Assert.Equal(8, Pref("count"));
        Assert.DoesNotContain(Get<Bonus>("Bonus").Points, p => p.activeSelf);
        Assert.False(Shown("LevelClear"));
    }

    [Fact]
    public void L3_Destination()
    {
        Level(3);
        // Only ground contact with the destination ends the game; the forklift touching it does
        // not.
        Play("touch Destination Forklift0");
        Assert.False(Shown("GameOver"));
        Play("touch Destination Ground");
        Assert.True(Shown("GameOver"));
    }

    [Fact]
    public void L4_HeliActive()
    {
        Level(3);
        // The pallet on the pad leaves the helicopter hidden; only the forklift shows it.
        Play("touch Pallet HeliPad");
        Assert.False(Shown("Heli"));
        Play("touch Forklift0 HeliPad");
        Assert.True(Shown("Heli"));
    }

    [Fact]
    public void L5_ChaseCamera()
    {
        Load(1, ("LevelNo", 3));
        Play("wait 0.1");
        // At start the main camera sits exactly on ChaseView.
        Assert.True(Vector3.Distance(Obj("ChaseView").transform.position, Obj("Main Camera").transform.position) < 1e-4);
        // The chase camera hands over between 2.95 and 3.05 seconds: it is still active after this
        // wait, and by the next 0.1 the adjuster and smooth follow have taken over.
        Play("wait 2.85");
        Assert.True(Get<CarChaseCamera>("Main Camera").enabled && !Get<cameraAdjuster>("Main Camera").enabled);
        Play("wait 0.1");
        Assert.False(Get<CarChaseCamera>("Main Camera").enabled);
        Assert.True(Get<cameraAdjuster>("Main Camera").enabled && Get<SmoothFollow>("Main Camera").enabled);
    }

    [Fact]
    public void L6_LifterSpawn()
    {
        // With LevelsPlayed 2 the lifter must start at (16, 0, 6) facing negative z, and
        // afterwards the spawn markers and the spawn component are gone.
        Load(1, ("LevelNo", 3), ("LevelsPlayed", 2));
        Play("wait 0.1");
        Transform lifter = Obj("Lifter").transform;
        Assert.True(Vector3.Distance(new Vector3(16, 0, 6), lifter.position) < 1e-4);
        Assert.True(Vector3.Distance(new Vector3(0, 0, -1), lifter.forward) < 1e-4);
        Assert.DoesNotContain(Engine.Objects, o => o.name == "LifterSpawns" || o.name == "Spawn0");
        Assert.Null(lifter.GetComponent<LifterSpwanPositions>());
    }

    [Fact]
    public void L7_Lighting()
    {
        // Level 7 gets the night settings. Sound 0 mutes the listener, and Music 1 enables exactly
        // one of the two music tracks, which the exclusive or checks.
        Load(1, ("LevelNo", 7), ("Sound", 0), ("Music", 1));
        Play("wait 0.1");
        Assert.Equal("NightSky", RenderSettings.skybox.name);
        Assert.Equal(new Color(0.55f, 0.53f, 0.51f), RenderSettings.ambientSkyColor);
        Assert.Equal(new Color(0.25f, 0.25f, 0.25f), RenderSettings.ambientEquatorColor);
        Assert.Equal(new Color(0.047f, 0.043f, 0.035f), RenderSettings.ambientGroundColor);
        Assert.Equal(new Color(0.16f, 0.1f, 0.011f), Get<Light>("Directional Light").color);
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(Get<AudioSource>("Music1").enabled ^ Get<AudioSource>("Music2").enabled);
    }

    /// <summary>
    /// Level 3 gets the day sky, while level 17 gets the night sky with its own sun colour. Sound 1
    /// gives full volume and Music 0 leaves both tracks off.
    /// </summary>
    [Theory]
    [InlineData(3, "DaySky", 1f, 0.95686275f, 0.8392157f)]
    [InlineData(17, "NightSky", 0.13333334f, 0.21176471f, 0.20784314f)]
    public void L7_DayLevelsAndLevel17SunAndNoMusicWhenOff(int levelNo, string sky, float r, float g, float b)
    {
        Load(1, ("LevelNo", levelNo), ("Sound", 1), ("Music", 0));
        Play("wait 0.1");
        Assert.Equal(sky, RenderSettings.skybox.name);
        Assert.Equal(new Color(r, g, b), Get<Light>("Directional Light").color);
        Assert.Equal(1f, AudioListener.volume);
        Assert.False(Get<AudioSource>("Music1").enabled || Get<AudioSource>("Music2").enabled);
    }

    [Fact]
    public void L8_LoadScene()
    {
        Load(1, ("LevelNo", 9));
        Play("wait 0.1");
        // Level 9 must leave exactly one active child under the object tagged search, and that
        // child's first two children are Floor then MapPose.
        Transform environment = GameObject.FindGameObjectWithTag("search").transform;
        Assert.Equal(1, environment.childCount);
        Assert.Equal(new[] { "Floor", "MapPose" }, Enumerable.Range(0, 2).Select(i => environment.GetChild(0).GetChild(i).name));
        Assert.True(environment.GetChild(0).gameObject.activeInHierarchy);
    }

    [Fact]
    public void L9_ForkTrigger()
    {
        Level(3);
        // The fork becomes a trigger only while it stays in ForkTrigger; contact with the pallet
        // neither sets nor clears it.
        Play("stay Fork Pallet");
        Assert.False(Get<BoxCollider>("Fork").isTrigger);
        Play("stay Fork ForkTrigger");
        Assert.True(Get<BoxCollider>("Fork").isTrigger);
        Play("leave Fork Pallet");
        Assert.True(Get<BoxCollider>("Fork").isTrigger);
        Play("leave Fork ForkTrigger");
        Assert.False(Get<BoxCollider>("Fork").isTrigger);
    }

    [Fact]
    public void L10_RacePositions()
    {
        Level(3);
        Assert.Equal(new[] { "First", "Third", "Second" }, new[] { "AICar1", "AICar2", "PlayerCar" }.Select(Marker));
        // Moving the player to z 75 puts it in the lead and drops AICar1 from first to second.
        Play("set PlayerCar position 0,0,75", "wait 0.1");
        Assert.Equal(new[] { "Second", "Third", "First" }, new[] { "AICar1", "AICar2", "PlayerCar" }.Select(Marker));
        // carPositions follows the order AICar1, AICar2, PlayerCar and holds zero-based ranks, so
        // [1, 2, 0] matches the markers Second, Third, First.
        Assert.Equal(new[] { 1, 2, 0 }, Get<myCarPositioningSystem>("Race").carPositions);
    }

    [Fact]
    public void L10_OnTheSamePathPointTheCarNearerTheNextLeadsAndTheLastPointCounts()
    {
        Level(3);
        Play("set AICar1 position 0,0,22", "set AICar2 position 0,0,18", "set PlayerCar position 0,0,85", "wait 0.1");
        Assert.Equal(new[] { 1, 2, 0 }, Get<myCarPositioningSystem>("Race").carPositions);
        // Moving AICar2 from 18 to 28 takes it past AICar1 at 22 and swaps their ranks, while the
        // player at 79 still leads.
        Play("set AICar2 position 0,0,28", "set PlayerCar position 0,0,79", "wait 0.1");
        Assert.Equal(new[] { 2, 1, 0 }, Get<myCarPositioningSystem>("Race").carPositions);
    }
}
