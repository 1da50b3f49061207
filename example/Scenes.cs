/*
 * Builds every scene in code instead of loading scene files. Register gives the engine a builder
 * for each build index, and a builder runs only when that scene loads. Builders create objects
 * with New, Solid and Place, add the game's scripts and set their public fields directly. Fill
 * creates one object per named field of a script and stores it, or a component on it, in that
 * field by reflection. It returns the objects by name, so later lines can hang children or
 * components on them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

/// <summary>
/// The scenes, built in code: the objects and field values that the scene files would hold.
/// Build index 0 is the menu, 1 the gameplay scene, LevelNo + 2 a level.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.Register(0, Menu);
        Engine.Register(1, Gameplay);
        // Build indexes 2 to 73 hold the 72 levels: level 0 is index 2 and level 71 is index 73.
        for (int levelNo = 0; levelNo <= 71; levelNo++)
        {
            // A for loop's variable is shared by all iterations, so without this copy every
            // builder would see the final value 72.
            int n = levelNo;
            Engine.Register(n + 2, () => Level(n));
        }
    }

    static void Menu()
    {
        var menu = New("MainMenu").AddComponent<MainMenuScript>();
        // A parent must come earlier in the list than its "parent/field" entries, since Fill looks
        // it up among the objects already made. Names without a slash become children of the
        // MainMenu object.
        var ui = Fill(menu, "musicSource clickSource playScreenCanvas -settingsScreenCanvas -ModeSelectionCanvas -levelScreenCanvas"
            + " -levelScreenCanvasStunt -levelScreenCanvasFreeRoam -levelScreenCanvas1 -levelScreenCanvasStunt1 -levelScreenCanvasFreeRoam1"
            + " -vehicleSelectionCanvas -loadingScrenCanvas -adCashCanvas -AchivementPanel -InAppPanel -SocialPanel"
            + " playScreenCanvas/PalletsDeliverShow playScreenCanvas/ScoreShow -levelScreenCanvasStunt/proModeActivate"
            + " -levelScreenCanvasFreeRoam/freeRoamActivate -levelScreenCanvasFreeRoam/freeRoamLevelSelectionPanel"
            + " vehicleSelectionCanvas/vehicleNameText vehicleSelectionCanvas/topSpeedPlaceHolder vehicleSelectionCanvas/accelerationPlaceHolder"
            + " vehicleSelectionCanvas/handlingPlaceHolder vehicleSelectionCanvas/vehiclePricePlaceHolder vehicleSelectionCanvas/cashPlaceHolder"
            + " -vehicleSelectionCanvas/buyButton -vehicleSelectionCanvas/displayMessageText adCashCanvas/AdCashText");
        New("MessageText", ui["displayMessageText"]).AddComponent<Text>();
        // These fields were filled by Fill above, and the values match vehicle 0, the only vehicle
        // left active below.
        menu.vehicleNameText.text = "Yard Lifter";
        menu.topSpeedPlaceHolder.text = "20 km/h";
        menu.accelerationPlaceHolder.text = "4.0 s";
        menu.handlingPlaceHolder.text = "Easy";
        menu.vehiclePricePlaceHolder.text = "0";
        menu.soundOnOff = new[] { New("SoundOn", ui["settingsScreenCanvas"]), New("SoundOff", ui["settingsScreenCanvas"], false) };
        menu.musicOnOff = new[] { New("MusicOn", ui["settingsScreenCanvas"]), New("MusicOff", ui["settingsScreenCanvas"], false) };
        menu.levelObjects = Enumerable.Range(1, 72).Select(i => New("Level" + i, ui["levelScreenCanvas"])).ToArray();
        menu.vehicles = Enumerable.Range(0, 3).Select(i => New("Vehicle" + i, ui["vehicleSelectionCanvas"], i == 0)).ToArray();
        // Each of these arrays has one entry per vehicle, in the order Vehicle0 to Vehicle2.
        menu.vehicleNames = new[] { "Yard Lifter", "Dock Hauler", "Heavy Stacker" };
        menu.topSpeed = new[] { "20 km/h", "26 km/h", "32 km/h" };
        menu.acceleration = new[] { "4.0 s", "3.2 s", "2.5 s" };
        menu.handling = new[] { "Easy", "Normal", "Hard" };
        menu.vehiclePrices = new[] { "0", "20000", "50000" };
        menu.lessCashMessage = "Not enough cash";
        menu.selectVehicleMessage = "Buy this vehicle first";
        menu.bundleID = "com.example.forklift";
        menu.click = new AudioClip { name = "click" };
        menu.bgMusic = new AudioClip { name = "bgMusic" };
        menu.truck = new Texture { name = "truck" };
        menu.blackBG = new Texture { name = "blackBG" };
        menu.blueBG = new Texture { name = "blueBG" };
        menu.wayPoints = Enumerable.Range(0, 2).Select(i => New("WayPoint" + i, ui["loadingScrenCanvas"]).transform).ToArray();
    }

    static void Gameplay()
    {
        // The object must keep the name GameController, because palletController finds the
        // LevelSelector by that name.
        var controller = New("GameController").AddComponent<LevelSelector>();
        var ui = Fill(controller, "Loading GamePlay Pause GameOver LevelClear -TrainingPanel -RewardPanel RewardPanel/RewardTitleText"
            + " GamePlay/PauseBtn GamePlay/Lifebar GamePlay/TimerTxt -GamePlay/TimerImage GamePlay/MiniMap -GamePlay/PalletMsg1"
            + " -GamePlay/PalletDropMsg -GamePlay/PalletMessage -GamePlay/CarChaseMessage -GamePlay/DPallet2Message FullMap Car Pallet1 Pallet2 Pallet3");
        controller.Environment = "Warehouse";
        var slider = New("SpeedSlider", ui["GamePlay"]).AddComponent<Slider>();
        // The slider's value is dropped here; the controller's SliderValue is called on each
        // change.
        slider.onValueChanged = v => controller.SliderValue();
        controller.Players = Enumerable.Range(0, 2).Select(i =>
        {
            // Makes two forklifts tagged Player. Each has a collider, a Forks child that
            // forkOperations moves, and a controllSpeed that reads the one shared slider.
            var forklift = New("Forklift" + i, null, true, "Player");
            forklift.AddComponent<BoxCollider>();
            forklift.AddComponent<forkOperations>().forks = New("Forks", forklift).transform;
            forklift.AddComponent<controllSpeed>().slider = slider;
            return forklift;
        }).ToArray();
        foreach (string pallet in new[] { "Pallet1", "Pallet2", "Pallet3" })
        {
            // Fill made Pallet1 to Pallet3 as children of GameController; each gets a collider so
            // contacts can reach it.
            ui[pallet].AddComponent<palletController>();
            ui[pallet].AddComponent<BoxCollider>();
        }
        New("Ads").AddComponent<AdService>();
        New("MobileButtons").AddComponent<RCC_MobileButtons>();
    }

    static void Level(int levelNo)
    {
        // Prefabs starts inactive, so show leaves out both it and the level object under it,
        // though the level's own active flag stays on.
        var prefabs = New("Prefabs", null, false);
        var level = New("Level" + (levelNo + 1), prefabs);
        New("Floor", level);
        // The pose's x is the level number: level 3 puts MapPose at (3, 40, 0), turned 90 degrees
        // about y.
        Place(New("MapPose", level), new Vector3(levelNo, 40, 0), 90);
        // Tagged search; its LoadScene script gets this scene's level object.
        New("Environment", null, true, "search").AddComponent<LoadScene>().Levels = level;
        Place(New("InsPoint", null, true, "InsPoint"), new Vector3(2, 0, -3), 180);
        New("Directional Light").AddComponent<Light>();

        var lighting = New("Lighting").AddComponent<Lighting>();
        lighting.day = new Material { name = "DaySky" };
        lighting.night = new Material { name = "NightSky" };
        lighting.a1 = New("Music1", lighting.gameObject).AddComponent<AudioSource>();
        lighting.a2 = New("Music2", lighting.gameObject).AddComponent<AudioSource>();
        lighting.a1.enabled = lighting.a2.enabled = false;

        Place(New("ChaseView", null, true, "Chase"), new Vector3(0, 12, -20), 30);
        var camera = New("Main Camera");
        camera.AddComponent<CarChaseCamera>();
        camera.AddComponent<cameraAdjuster>().enabled = false;
        camera.AddComponent<SmoothFollow>().enabled = false;

        var blast = Solid("Blast");
        blast.AddComponent<Blast>();
        New("Explosion", blast, false);

        var bonus = New("Bonus").AddComponent<Bonus>();
        // Point0 to Point7 start inactive and are the only ones kept in Points; FinalPoint starts
        // active and is not in the array.
        bonus.Points = Enumerable.Range(0, 8).Select(i => BonusPoint("Point" + i, bonus.gameObject, false)).ToArray();
        BonusPoint("FinalPoint", bonus.gameObject, true);

        Solid("Destination").AddComponent<Destination>();
        Solid("Ground", "Ground");
        var heliPad = Solid("HeliPad");
        heliPad.AddComponent<HeliActive>().heli = New("Heli", heliPad, false);

        var spawns = New("LifterSpawns");
        // Spawn i sits at (8i, 0, 6), turned 90i degrees; for example, Spawn2 is at (16, 0, 6),
        // turned 180.
        New("Lifter").AddComponent<LifterSpwanPositions>().positions = Enumerable.Range(0, 3)
            .Select(i => Place(New("Spawn" + i, spawns), new Vector3(8 * i, 0, 6), 90 * i).transform).ToArray();

        Solid("DropPlace").AddComponent<PalletPosition>();
        Solid("Pallet").AddComponent<palletController>();
        Solid("Fork").AddComponent<forksTrigger>();
        Solid("ForkTrigger", "ForkTrigger");

        var race = New("Race").AddComponent<myCarPositioningSystem>();
        race.pathPoints = Enumerable.Range(0, 5).Select(i => Place(New("Path" + i, race.gameObject), new Vector3(0, 0, 20 * i), 0).transform).ToArray();
        // The number is each car's z along the path: AICar1 at 32, AICar2 at 4 and PlayerCar at
        // 12.
        race.aiCars = new[] { Car("AICar1", 32), Car("AICar2", 4) };
        race.playerCar = Car("PlayerCar", 12);
        // GetChild(0) is the marker that Car made as the only child, taken in the order AICar1,
        // AICar2, PlayerCar.
        race.carsGameObject = race.aiCars.Append(race.playerCar).Select(car => car.transform.GetChild(0).gameObject).ToArray();
        race.positionsMat = new[] { "First", "Second", "Third" }.Select(n => new Material { name = n }).ToArray();

        // From Level26 on (build index 27), a carTrouble script is added.
        if (levelNo > 24)
        {
            New("CarTrouble").AddComponent<carTrouble>();
        }
    }

    static GameObject New(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.parent = parent?.transform;
        o.SetActive(active);
        return o;
    }

    static GameObject Solid(string name, string tag = "Untagged")
    {
        var o = New(name, null, true, tag);
        o.AddComponent<BoxCollider>();
        return o;
    }

    /// <summary>
    /// yaw is in degrees about the vertical axis; pitch and roll stay 0.
    /// </summary>
    static GameObject Place(GameObject o, Vector3 position, float yaw)
    {
        o.transform.position = position;
        o.transform.rotation = Quaternion.Euler(0, yaw, 0);
        return o;
    }

    static GameObject BonusPoint(string name, GameObject bonus, bool active)
    {
        var point = New(name, bonus, active);
        point.AddComponent<BonusPoint>();
        point.AddComponent<bl_MiniMapItem>();
        point.AddComponent<BoxCollider>();
        return point;
    }

    static GameObject Car(string name, float alongPath)
    {
        var car = Place(New(name), new Vector3(1, 0, alongPath), 0);
        New(name + "Marker", car).AddComponent<MeshRenderer>();
        return car;
    }

    /// <summary>
    /// Makes an object for each named field of the script and sets the field to it, or to its
    /// component of the field's type. "parent/field" places it under an object made before; a
    /// leading "-" makes it inactive.
    /// </summary>
    static Dictionary<string, GameObject> Fill(MonoBehaviour script, string fields)
    {
        var made = new Dictionary<string, GameObject>();
        foreach (string entry in fields.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // Only the last part names the field, and only the first part is looked up as the
            // parent, so a path has one parent at most.
            string[] path = entry.TrimStart('-').Split('/');
            string name = path[path.Length - 1];
            var o = New(name, path.Length > 1 ? made[path[0]] : script.gameObject, !entry.StartsWith("-"));
            var field = script.GetType().GetField(name);
            // A GameObject field gets the object itself; any other field gets a new component of
            // the field's type, added to the object.
            field.SetValue(script, field.FieldType == typeof(GameObject) ? o : o.AddComponent(field.FieldType));
            // Keyed by the field name without the parent or the "-", which is how callers index
            // the returned map.
            made[name] = o;
        }
        return made;
    }
}
