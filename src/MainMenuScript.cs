/*
 * Drives the main menu as a small state machine: UI buttons call the option methods with an int,
 * which switch canvases and set currentState, while Update re-applies the canvas layout for most
 * states every frame and handles Escape. Player choices and progress live in PlayerPrefs (sound,
 * music, mode, level, selected and owned vehicles, and the TotalScoreDB cash), which Start reads
 * and the option methods write before gameplay loads. Picking a level starts an asynchronous load
 * of build index 1 with activation held back, and pressing play on an owned vehicle releases that
 * load. Start also signs in to Game Center or Google Play Games and reports the stored totals to
 * leaderboards after a short delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;





/*****************************************************************

This scripts is used to  as a central Game Object to manage State of Main Menu 

******************************************************************/

/// <summary>
/// Main menu script.
/// </summary>
public class MainMenuScript : MonoBehaviour
{
    //default value for music and sound setting
    private const int ON = 0;
    /// <summary>
    /// ON and OFF are indexes 0 and 1 into the soundOnOff and musicOnOff arrays, not PlayerPrefs
    /// values: the Sound and Music prefs use the opposite coding, 1 for on and 0 for off, so the
    /// code maps between them with explicit branches.
    /// </summary>
    private const int OFF = 1;

    //enum that contains finite mane coo state
    public enum MainMenuState
    {
        /// <summary>
        /// Update handles only PlayScreen, SettingsScreen, LevelSelectionScreenN,
        /// VehicleSelectionScreen and LoadingScreen; in the other states no layout is forced each
        /// frame and Escape does nothing, so the methods that enter them set their canvases
        /// directly.
        /// </summary>
        PlayScreen,
        SettingsScreen,
        ModeSelectionScreen,
        LevelSelectionScreenN,
        LevelSelectionScreenS,
        LevelSelectionScreenF,
        VehicleSelectionScreen,
        LoadingScreen
    };



    #region public variables
    //current state of the main menu

    [Header("Sound Clips")]
    public AudioClip click;         //sound of click
    public AudioClip bgMusic;       //sound of background music
    public AudioSource musicSource; //music source object
    public AudioSource clickSource; //click sound source object

    [Header("Links")]

    public string bundleID;

    /// <summary>
    /// Hold ON or OFF, the index of the toggle graphic that playScreenOptions activates when
    /// settings open; set in Start and by settingsScreenOptions.
    /// </summary>
    private int soundStatus;
    private int musicStatus;


    [Header("Main Menu State")]
    public MainMenuState currentState;

    //canvases used for all the panels in main menu
    [Header("Canvas Elements")]
    public GameObject playScreenCanvas;
    public GameObject settingsScreenCanvas;
    public GameObject ModeSelectionCanvas;
    public GameObject levelScreenCanvas;
    public GameObject levelScreenCanvasStunt;
    public GameObject levelScreenCanvasFreeRoam;
    public GameObject levelScreenCanvas1;
    public GameObject levelScreenCanvasStunt1;
    public GameObject levelScreenCanvasFreeRoam1;
    public GameObject vehicleSelectionCanvas;
    public GameObject loadingScrenCanvas;
    public GameObject adCashCanvas;
    public GameObject AchivementPanel;
    public GameObject InAppPanel;
    public GameObject SocialPanel;

    //setting screen gameobjects
    [Header("Settings Panel")]
    public GameObject[] soundOnOff;
    public GameObject[] musicOnOff;

    //level object used to detect touch and select level
    [Header("Levels Panel")]
    public GameObject[] levelObjects;
    /// <summary>
    /// Zero-based level chosen by selectLevel; levelScreenOption stores it plus one under
    /// LoadLevel.
    /// </summary>
    public int selectedLevel;       //number of the selected level
    public GameObject proModeActivate;
    public GameObject freeRoamActivate;
    public GameObject freeRoamLevelSelectionPanel;

    //vehicles and their attributes
    [Header("Vehicles Panel")]
    public GameObject[] vehicles;
    public string[] vehicleNames;
    public string[] handling;
    public string[] topSpeed;
    public string[] acceleration;
    public Text topSpeedPlaceHolder;
    public Text accelerationPlaceHolder;
    public Text handlingPlaceHolder;
    public Text vehicleNameText;
    /// <summary>
    /// Index of the vehicle on display, reset to 0 in Start and kept while the menu scene stays
    /// loaded, so returning to vehicle selection shows the last one browsed.
    /// </summary>
    private int vehicleCounter;

    //cash and vehicle price
    public string[] vehiclePrices;      //vehicle prices
    public Text vehiclePricePlaceHolder;        //price of the selected vehicle above buy button
    public Text cashPlaceHolder;                //totalcash of the user
    public GameObject buyButton;                //activated if user doesnt own vehicle
    public GameObject displayMessageText;       //not enough cash message
    public string lessCashMessage;              //not enough cahs message to display
    public string selectVehicleMessage;         //need to purchase first message
    public int CurCash;
    public Text AdCashText;

    //loading Screen Attributes
    [Header("Loading Screen")]
    public Texture truck;
    public Texture blackBG;
    public Texture blueBG;
    public Transform[] wayPoints;

    //other variables
    private AsyncOperation loadingProgress;
    /// <summary>
    /// Held so the scene load started at level selection can be activated later from the vehicle
    /// screen.
    /// </summary>
    private AsyncOperation gameplayLoad;

    /// <summary>
    /// Displayed loading percentage from 0 to 100, advanced by showProgress.
    /// </summary>
    private float counter;
    public Text PalletsDeliverShow;
    public Text ScoreShow;
    

    /// <summary>
    /// Static, so the detected system language stays available after scene changes.
    /// </summary>
    public static SystemLanguage SL;
   
    /// <summary>
    /// Static so it survives scene reloads; once a sign-in succeeds, later visits to the menu skip
    /// Authenticate in Start.
    /// </summary>
    public static bool LoginBool = false;

  

    #endregion


    #region private variables

    /// <summary>
    /// Guards selectLevel so the gameplay scene load starts only once per menu instance.
    /// </summary>
    private bool first = true;
   



    // Pallets deliver
    string TotalPalletsLeaderboardId = "com.example.forklift.ldrboard.totalpallets";
    string TotalScoreLeaderboardId = "com.example.forklift.ldrboard.totalscore";
  

    #endregion

    #region public method

    //method to show progress of the loading progress
    IEnumerator showProgress()
    {
        // The percentage slows in three bands and only jumps to 100 when the load finishes: at 0.5
        // per frame it reaches 60 after 120 frames, at 0.05 the next 20 points take about 400
        // frames, and at 0.01 the last 20 take about 2000, so the bar keeps creeping while loading
        // continues.
        while (!loadingProgress.isDone)
        {
            if (counter < 60)
                counter = counter + 0.5f;
            else if (counter < 80)
                counter = counter + 0.05f;
            else if (counter < 100)
                counter = counter + 0.01f;
            yield return null;
        }
        // Snap to full once loading completes, whatever band the counter was in.
        counter = 100;
    }

    //load gameplay method
    IEnumerator loadGameplay()
    {
        // Build index 1 comes from the build settings list; activation is held off so the scene
        // loads in the background while the player picks a vehicle.
        gameplayLoad = SceneManager.LoadSceneAsync(1);
        gameplayLoad.allowSceneActivation = false;
        // With allowSceneActivation false, Unity keeps the operation unfinished with progress
        // stopped at 0.9, so this coroutine stays suspended until carSelectionOptions sets
        // activation to true.
        yield return gameplayLoad;

    }

    void Awake()
    {
        // systemMemorySize is in megabytes, and the quality numbers are indexes into the project's
        // Quality settings list; for example a 2048 MB device gets level 2 and a 1024 MB device
        // gets level 0.
        if (SystemInfo.systemMemorySize > 1500)
        {
            QualitySettings.SetQualityLevel(2);
        }

        else
        {
            QualitySettings.SetQualityLevel(0);
        }

       


        SL = Application.systemLanguage;
        // All three Chinese variants store LanguageSet 1 and every other language stores 0; the
        // value is rewritten on each Awake, so it follows the current system language.
        if (SL == SystemLanguage.Chinese || SL == SystemLanguage.ChineseSimplified || SL == SystemLanguage.ChineseTraditional)

        {
            PlayerPrefs.SetInt("LanguageSet", 1);
        }
        else
        {
            PlayerPrefs.SetInt("LanguageSet", 0);
        }
       
    }

    //manages all the options available on Play Screen
    public void playScreenOptions(int option)
    {
        // Every option plays the click first, including quit.
        buttonClick();
        switch (option)
        {
            //quit the game
            case 0:
                Application.Quit();
                break;

            //code for playing the game [selection of mode]
            case 1:
                currentState = MainMenuState.ModeSelectionScreen;
                playScreenCanvas.SetActive(false);
                ModeSelectionCanvas.SetActive(true);
                break;


            case 2:
                currentState = MainMenuState.SettingsScreen;
                playScreenCanvas.SetActive(false);
                settingsScreenCanvas.SetActive(true);
                // Opening settings shows the toggle graphics for the current statuses, which must
                // be 0 or 1 or the array index is out of range.
                soundOnOff[soundStatus].SetActive(true);
                musicOnOff[musicStatus].SetActive(true);
                break;

            //open  app store
            case 3:
                Application.OpenURL("https://itunes.apple.com/us/app/bmx-bicycle-racing-game-2017/idYOUR_OTHER_IOS_APP_ID?ls=1&mt=8");
                break;

            //open play store
            case 4:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bmxfreestylegame");
                break;

            case 5:
                Application.OpenURL("https://www.facebook.com/examplestudio/");
                break;

            case 6:

                Application.OpenURL("");
                
                break;

            case 7:
                Application.OpenURL("");
                
                break;

            case 8:
                
                // The market scheme is handled by the Android store app, and bundleID selects
                // which listing it opens.
                Application.OpenURL("market://details?id=" + bundleID);
                break;


            // Unknown option numbers only log, so a miswired button does nothing.
            default:
                Debug.Log("Invalid argument in Play Screen Dialogue");
                break;
        }
    }

    //manages all settings options available
    public void settingsScreenOptions(int option)
    {
        // Unlike the other option handlers, this one plays no click sound.
        switch (option)
        {
            //go back to the PlayScreen
            case 0:
                settingsScreenCanvas.SetActive(false);
                currentState = MainMenuState.PlayScreen;
                playScreenCanvas.SetActive(true);
                break;

            //toggle Sound
            case 1:
                // GetInt returns 0 for a missing key, so a missing Sound pref counts as off and
                // the first toggle turns sound on. AudioListener.volume is global, so muting here
                // also silences clickSource and musicSource.
                if (PlayerPrefs.GetInt("Sound") == 1)
                {
                    PlayerPrefs.SetInt("Sound", 0);
                    soundStatus = OFF;
                    soundOnOff[OFF].SetActive(true);
                    soundOnOff[ON].SetActive(false);
                    AudioListener.volume = 0;
                }
                else
                {
                    PlayerPrefs.SetInt("Sound", 1);
                    soundStatus = ON;
                    soundOnOff[OFF].SetActive(false);
                    soundOnOff[ON].SetActive(true);
                    AudioListener.volume = 1;
                }
                Debug.Log("sound=" + PlayerPrefs.GetInt("Sound"));
                break;

            //toggle music
            case 2:
                // Music is controlled by playing or stopping musicSource rather than by volume, so
                // it can be off while click sounds still play.
                if (PlayerPrefs.GetInt("Music") == 1)
                {
                    PlayerPrefs.SetInt("Music", 0);
                    musicStatus = OFF;
                    musicOnOff[OFF].SetActive(true);
                    musicOnOff[ON].SetActive(false);
                    musicSource.Stop();

                }

                else
                {
                    PlayerPrefs.SetInt("Music", 1);
                    musicStatus = ON;
                    musicOnOff[OFF].SetActive(false);
                    musicOnOff[ON].SetActive(true);
                    musicSource.Play();
                }
                break;
        }

    }

    //manages all the options available on ModeSelection Screen
    public void modeSelectionScreenOptions(int option)
    {
        buttonClick();
        switch (option)
        {
            //go back to the PlayScreen
            case 0:
                currentState = MainMenuState.PlayScreen;
                ModeSelectionCanvas.SetActive(false);
                playScreenCanvas.SetActive(true);
                break;

            //code for playing the game [selection of mode]
            case 1:
                ModeSelectionCanvas.SetActive(false);
                break;

            //Amateur mode selected
            case 2:
                // The mode pref is 0 for amateur, 1 for stunt and 2 for free roam. This case does
                // not activate the level canvas itself because Update's LevelSelectionScreenN
                // branch turns levelScreenCanvas on the next frame.
                PlayerPrefs.SetInt("mode", 0);
                Debug.Log(PlayerPrefs.GetInt("mode") + " Amateur Mode");
                currentState = MainMenuState.LevelSelectionScreenN;
                ModeSelectionCanvas.SetActive(false);
                break;

            //Stunt mode selected
            case 3:
                // Update has no branch for LevelSelectionScreenS, so the stunt level canvas must
                // be activated here and then stays as set.
                PlayerPrefs.SetInt("mode", 1);
                Debug.Log(PlayerPrefs.GetInt("mode") + " Pro Mode");
                currentState = MainMenuState.LevelSelectionScreenS;
                ModeSelectionCanvas.SetActive(false);
                levelScreenCanvasStunt.SetActive(true);


                break;

            //Free Roam mode selected
            case 4:
                PlayerPrefs.SetInt("mode", 2);
                Debug.Log(PlayerPrefs.GetInt("mode") + " Free Roam Mode");
                currentState = MainMenuState.LevelSelectionScreenF;
                ModeSelectionCanvas.SetActive(false);
                // Same reason as stunt mode: LevelSelectionScreenF has no Update branch, so the
                // free roam canvas is switched on here.
                levelScreenCanvasFreeRoam.SetActive(true);
                break;

            default:
                Debug.Log("default selected");
                break;
        }
    }

    //manages all the options available of level screen
    public void levelScreenOption(int option)
    {
        buttonClick();
        switch (option)
        {

            // Back hides every level canvas, including both variants of each mode, because any of
            // them may be showing.
            case 0:
                currentState = MainMenuState.ModeSelectionScreen;
                levelScreenCanvas.SetActive(false);
                levelScreenCanvasStunt.SetActive(false);
                levelScreenCanvasFreeRoam.SetActive(false);
                levelScreenCanvas1.SetActive(false);
                levelScreenCanvasStunt1.SetActive(false);
                levelScreenCanvasFreeRoam1.SetActive(false);
                ModeSelectionCanvas.SetActive(true);
                break;




            case 1:
                // LoadLevel is one-based, so selectLevel(0) leads to LoadLevel 1. The vehicle
                // texts and buy button are refreshed for the current vehicleCounter before the
                // screen is seen.
                PlayerPrefs.SetInt("LoadLevel", (selectedLevel + 1));
                currentState = MainMenuState.VehicleSelectionScreen;
                levelScreenCanvas.SetActive(false);
                levelScreenCanvasStunt.SetActive(false);
                levelScreenCanvasFreeRoam.SetActive(false);
                levelScreenCanvas1.SetActive(false);
                levelScreenCanvasStunt1.SetActive(false);
                levelScreenCanvasFreeRoam1.SetActive(false);
                vehicleSelectionCanvas.SetActive(true);
                updateVehicle(vehicleCounter);
                updateCashOptions(vehicleCounter);
                break;

            default:
                Debug.Log("Invalid entry in level screen options");
                break;
        }
    }

    //manages all the options available on vechicle selection screen
    public void carSelectionOptions(int option)
    {
        buttonClick();
        switch (option)
        {
            //return to the previous screen
            case 0:
                // Back from the vehicle screen goes to mode selection, while the Escape key in
                // Update goes to the amateur level screen.
                currentState = MainMenuState.ModeSelectionScreen;
                vehicleSelectionCanvas.SetActive(false);
                ModeSelectionCanvas.SetActive(true);
                break;

            //play game with selected vehicle
            case 1:
                // Runs while InitDBs reads 0 and then sets it to 1, so it happens once per stored
                // prefs: it marks the shown vehicle owned and subtracts its parsed price from
                // TotalScoreDB without the balance check that case 4 makes, then refreshes the
                // price and buy button.
                if (PlayerPrefs.GetInt("InitDBs") == 0)
				{
					PlayerPrefs.SetInt("Vehicle" + vehicleCounter, 1);
					PlayerPrefs.SetInt("TotalScoreDB", PlayerPrefs.GetInt("TotalScoreDB") - int.Parse(vehiclePrices[vehicleCounter]));
					updateCashOptions(vehicleCounter);
					PlayerPrefs.SetInt("InitDBs",1);
				}
                // Only an owned vehicle (Vehicle pref 1 for this index) starts the game; otherwise
                // the need-to-buy message shows, and no timer is set here to hide it.
                if (PlayerPrefs.GetInt("Vehicle" + vehicleCounter) == 1)
                {
                    currentState = MainMenuState.LoadingScreen;
                    vehicleSelectionCanvas.SetActive(false);
                    loadingScrenCanvas.SetActive(true);
                    PlayerPrefs.SetInt("SelectedVehicle", vehicleCounter);
                    // Only works once selectLevel has started loadGameplay, since gameplayLoad is assigned
                    // nowhere else. Allowing activation lets the preloaded gameplay scene finish
                    // and replace this menu, so the prefs above must be written before this line.
                    gameplayLoad.allowSceneActivation = true;
                }
                else
                {
                    displayMessageText.SetActive(true);
                    displayMessageText.GetComponentInChildren<Text>().text = selectVehicleMessage;
                }

                break;

            //display panel of the car that is on left
            case 2:
                int activeCar;
                // Left arrow wraps: with three vehicles and vehicleCounter 0, the counter becomes
                // 2 and vehicle 0 is hidden; from 1 it becomes 0 and vehicle 1 is hidden. Only the
                // previously shown vehicle is hidden, so exactly one vehicle object should be
                // active beforehand.
                if (vehicleCounter==0)
                {
                    vehicleCounter = vehicles.Length - 1;
                    activeCar = 0;
                }
                else
                {
                    vehicleCounter--;
                    activeCar = vehicleCounter + 1;
                }
                vehicles[activeCar].SetActive(false);
                vehicles[vehicleCounter].SetActive(true);
                updateVehicle(vehicleCounter);
                updateCashOptions(vehicleCounter);
                break;

            //display panel of the car that is on the right
            case 3:
                int activeCar1;
                // Right arrow mirrors case 2: with three vehicles, index 2 wraps to 0 and hides
                // vehicle 2, and index 0 moves to 1 and hides vehicle 0.
                if (vehicleCounter == vehicles.Length - 1)
                {
                    vehicleCounter = 0;
                    activeCar1 = vehicles.Length - 1;
                }
                else
                {
                    vehicleCounter++;
                    activeCar1 = vehicleCounter - 1;
                }

                vehicles[activeCar1].SetActive(false);
                vehicles[vehicleCounter].SetActive(true);
                updateVehicle(vehicleCounter);
                updateCashOptions(vehicleCounter);
                break;

            //buy vehicle option if user does not own the particular vehicle
            case 4:
                // Buying compares the TotalScoreDB balance with the parsed price: a balance of 700
                // and a price of 500 marks the vehicle owned and leaves 200, while a balance of
                // 400 shows lessCashMessage instead.
                if (PlayerPrefs.GetInt("TotalScoreDB") >= int.Parse(vehiclePrices[vehicleCounter]))
                {
                    PlayerPrefs.SetInt("Vehicle" + vehicleCounter, 1);
                    PlayerPrefs.SetInt("TotalScoreDB", PlayerPrefs.GetInt("TotalScoreDB") - int.Parse(vehiclePrices[vehicleCounter]));
                    updateCashOptions(vehicleCounter);
                }
                else
                {
                    displayMessageText.SetActive(true);
                    displayMessageText.GetComponentInChildren<Text>().text = lessCashMessage;
                    // Invoke by method name hides the message after 10 seconds of scaled time;
                    // Start resets timeScale to 1, so the delay runs.
                    Invoke("BuyMessageDestroy", 10);
                }
                break;

            default:
                Debug.Log("Invalid argument in Level Selection Screen Dialogue");
                break;
        }
    }

   
    public void AdsTesting(int option)
    {
        switch (option)
        {
            case 0:
                break;

            case 1:
                break;

            case 2:
                break;

            case 3:
                break;

            case 4:
                break;

            case 5:
                break;

            case 6:
                break;

            case 7:
                break;

            default:
                break;
        }
    }
    #endregion



    #region private methods
    void updateSelectedLevel(int level)
    {
    }

    //method to update cash and vehicle price once player buys a vehicle
    void updateCashOptions(int veh)
    {
        // Reads ownership and cash straight from PlayerPrefs, so calling it after any purchase
        // keeps the price, balance and buy button in step. A missing Vehicle key reads as 0 and
        // shows the buy button; Start marks Vehicle0 owned on every launch, so vehicle 0 never
        // shows it.
        vehiclePricePlaceHolder.text = vehiclePrices[veh];
        cashPlaceHolder.text = (PlayerPrefs.GetInt("TotalScoreDB")).ToString();

        if (PlayerPrefs.GetInt("Vehicle" + veh) == 0)
        {
            buyButton.SetActive(true);
        }
        else
        {
            buyButton.SetActive(false);
        }
    }

    //method updates data on vehicle selection screen
    void updateVehicle(int veh)
    {
        // veh must be a valid index into all four text arrays.
        vehicleNameText.text = vehicleNames[veh];
        topSpeedPlaceHolder.text = topSpeed[veh];
        accelerationPlaceHolder.text = acceleration[veh];
        handlingPlaceHolder.text = handling[veh];
    }

    //method that state that a click has been made
    void buttonClick()
    {
        // PlayOneShot lets overlapping clicks play together on one source; it is silent while
        // AudioListener.volume is 0.
        clickSource.PlayOneShot(click);
    }

    //Method to trigger frame by frame behaviour in the game
    void GameStateUpdate(MainMenuState state)
    {
        // Called every frame by Update for the states it handles, so it overrides any SetActive
        // calls made on these canvases in between; the achievement, in-app, social and ad cash
        // panels are not touched here.
        switch (state)
        {
            case MainMenuState.PlayScreen:
                playScreenCanvas.SetActive(true);
                settingsScreenCanvas.SetActive(false);
                ModeSelectionCanvas.SetActive(false);
                levelScreenCanvas.SetActive(false);
                levelScreenCanvasStunt.SetActive(false);
                levelScreenCanvasFreeRoam.SetActive(false);
                levelScreenCanvas1.SetActive(false);
                levelScreenCanvasStunt1.SetActive(false);
                levelScreenCanvasFreeRoam1.SetActive(false);
                vehicleSelectionCanvas.SetActive(false);
                break;

            case MainMenuState.SettingsScreen:
                playScreenCanvas.SetActive(false);
                settingsScreenCanvas.SetActive(true);
                ModeSelectionCanvas.SetActive(false);
                levelScreenCanvas.SetActive(false);
                levelScreenCanvasStunt.SetActive(false);
                levelScreenCanvasFreeRoam.SetActive(false);
                levelScreenCanvas1.SetActive(false);
                levelScreenCanvasStunt1.SetActive(false);
                levelScreenCanvasFreeRoam1.SetActive(false);
                vehicleSelectionCanvas.SetActive(false);
                break;

            case MainMenuState.ModeSelectionScreen:
                playScreenCanvas.SetActive(false);
                settingsScreenCanvas.SetActive(false);
                ModeSelectionCanvas.SetActive(true);
                levelScreenCanvas.SetActive(false);
                levelScreenCanvasStunt.SetActive(false);
                levelScreenCanvasFreeRoam.SetActive(false);
                levelScreenCanvas1.SetActive(false);
                levelScreenCanvasStunt1.SetActive(false);
                levelScreenCanvasFreeRoam1.SetActive(false);
                vehicleSelectionCanvas.SetActive(false);
                break;

            case MainMenuState.LevelSelectionScreenN:
                playScreenCanvas.SetActive(false);
                settingsScreenCanvas.SetActive(false);
                ModeSelectionCanvas.SetActive(false);
                levelScreenCanvas.SetActive(true);
                levelScreenCanvasStunt.SetActive(false);
                levelScreenCanvasFreeRoam.SetActive(false);
                levelScreenCanvasStunt1.SetActive(false);
                levelScreenCanvasFreeRoam1.SetActive(false);
                vehicleSelectionCanvas.SetActive(false);
                loadingScrenCanvas.SetActive(false);
                break;

            case MainMenuState.LevelSelectionScreenS:
                playScreenCanvas.SetActive(false);
                settingsScreenCanvas.SetActive(false);
                ModeSelectionCanvas.SetActive(false);
                levelScreenCanvas.SetActive(false);
                levelScreenCanvasStunt.SetActive(true);
                levelScreenCanvas1.SetActive(false);
                levelScreenCanvasStunt1.SetActive(false);
                levelScreenCanvasFreeRoam1.SetActive(false);
                levelScreenCanvasFreeRoam.SetActive(false);
                vehicleSelectionCanvas.SetActive(false);
                loadingScrenCanvas.SetActive(false);
                break;


            case MainMenuState.LevelSelectionScreenF:
                playScreenCanvas.SetActive(false);
                settingsScreenCanvas.SetActive(false);
                ModeSelectionCanvas.SetActive(false);
                levelScreenCanvas.SetActive(false);
                levelScreenCanvasStunt.SetActive(false);
                levelScreenCanvasFreeRoam.SetActive(true);
                levelScreenCanvas1.SetActive(false);
                levelScreenCanvasStunt1.SetActive(false);
                levelScreenCanvasFreeRoam1.SetActive(false);
                vehicleSelectionCanvas.SetActive(false);
                loadingScrenCanvas.SetActive(false);
                break;

            case MainMenuState.VehicleSelectionScreen:
                playScreenCanvas.SetActive(false);
                settingsScreenCanvas.SetActive(false);
                ModeSelectionCanvas.SetActive(false);
                levelScreenCanvas.SetActive(false);
                levelScreenCanvasStunt.SetActive(false);
                levelScreenCanvasFreeRoam.SetActive(false);
                levelScreenCanvas1.SetActive(false);
                levelScreenCanvasStunt1.SetActive(false);
                levelScreenCanvasFreeRoam1.SetActive(false);
                vehicleSelectionCanvas.SetActive(true);
                loadingScrenCanvas.SetActive(false);
                break;

            case MainMenuState.LoadingScreen:
                playScreenCanvas.SetActive(false);
                settingsScreenCanvas.SetActive(false);
                ModeSelectionCanvas.SetActive(false);
                levelScreenCanvas.SetActive(false);
                levelScreenCanvasStunt.SetActive(false);
                levelScreenCanvasFreeRoam.SetActive(false);
                levelScreenCanvas1.SetActive(false);
                levelScreenCanvasStunt1.SetActive(false);
                levelScreenCanvasFreeRoam1.SetActive(false);
                vehicleSelectionCanvas.SetActive(false);
                loadingScrenCanvas.SetActive(true);
                break;

            default:
                Debug.Log("Error in GameStateUpdate Method!!!");
                break;
        }
    }
    #endregion

    public void selectLevel(int clickedLevel)
    {
        buttonClick();
        // Setting the state is enough to show the vehicle canvas, because Update applies the
        // VehicleSelectionScreen layout on the next frame. LevelNo keeps the zero-based number.
        selectedLevel = clickedLevel;
        currentState = MainMenuState.VehicleSelectionScreen;
        PlayerPrefs.SetInt("LevelNo", clickedLevel);
        Debug.Log("Level=" + PlayerPrefs.GetInt("LevelNo"));
        updateSelectedLevel(selectedLevel);
        // The async load starts only for the first level picked; later picks change only the
        // prefs, and the same pending load is activated from the vehicle screen. StartCoroutine by
        // string depends on the loadGameplay method name.
        if (first)
        {
            StartCoroutine("loadGameplay");
            first = false;    
        }
        
    }
    public void NetworkBackButton()
    {
        // Returns from the ad cash panel to vehicle selection, after which Update keeps the
        // vehicle canvas on.
        adCashCanvas.SetActive(false);
        currentState = MainMenuState.VehicleSelectionScreen;    
        vehicleSelectionCanvas.SetActive(true);
    }

    /// <summary>
    /// Called by name through Invoke in carSelectionOptions to hide the purchase message after its
    /// delay.
    /// </summary>
    public void BuyMessageDestroy()
    {
        displayMessageText.SetActive(false);
    }

    void loadingoff()
    {
        // Hides only the loading canvas; while currentState is LoadingScreen, Update turns it back
        // on the next frame.
        loadingScrenCanvas.SetActive(false);

    }


    //start method
    void Start()
    {
        // Resets time to normal speed on entering the menu, which the Invoke delays in this class
        // depend on, and stops the busy spinner that Load starts.
        Time.timeScale = 1;
        Handheld.StopActivityIndicator();

        // iPhone signs in through LeaderboardManager. Android activates Google Play Games as the
        // Social platform before Social.localUser.Authenticate runs, and the result arrives later
        // through the callback.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            LeaderboardManager.AuthenticateToGameCenter();

        if (Application.platform == RuntimePlatform.Android)
        {
            GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
            GooglePlayGames.PlayGamesPlatform.Activate();
            // A failed attempt leaves LoginBool false, so the next Start tries again; after a
            // success the rest of the app run skips sign-in.
            if (!LoginBool)
            {
                Social.localUser.Authenticate((bool success) =>
                {
                    // handle success or failure
                    if (success)
                    {
                        LoginBool = true;
                        Debug.Log("Login Sucess");
                    }
                    else
                    {
                        Debug.Log("Login failed");
                    }

                });
            }
        }

        #region Next Level functionality and single play
        // NextDB 1 opens the menu directly at mode selection and is then cleared, so the next
        // entry starts at the play screen.
        if (PlayerPrefs.GetInt("NextDB") == 1)
        {
            currentState = MainMenuState.ModeSelectionScreen;
            playScreenCanvas.SetActive(false);
            ModeSelectionCanvas.SetActive(true);
            PlayerPrefs.SetInt("NextDB", 0);
        
        }
        else
        {
            currentState = MainMenuState.PlayScreen;
        
        }
        #endregion

        vehicleCounter = 0;

        AudioListener.volume = 1;
        // Vehicle 0 is marked owned on every start, so the first vehicle can always be played
        // without buying.
        PlayerPrefs.SetInt("Vehicle" + vehicleCounter, 1);


        //only at the first playing of the game
        if (!PlayerPrefs.HasKey("firstTime"))
        {
            Debug.Log("insidePlayerPrf");

            PlayerPrefs.SetInt("firstTime", 1);
            //intial state of sound and music
            PlayerPrefs.SetInt("Sound", 1);
            PlayerPrefs.SetInt("Music", 1);

            // LevelsCleared is written only if absent, so an existing value is kept.
            if (!PlayerPrefs.HasKey("LevelsCleared"))
            {
                PlayerPrefs.SetInt("LevelsCleared", 1);
            }

            //internal use of variable to update setting screen status
            soundStatus = ON;
            musicStatus = ON;
        }

        //normal case after playing the game again
        else
        {
            // These raw pref values use 1 for on, the opposite of the ON and OFF indexes, but both
            // statuses are reassigned from the same prefs a few lines below before anything reads
            // them.
            soundStatus = PlayerPrefs.GetInt("Sound");
            musicStatus = PlayerPrefs.GetInt("Music");
        }

        //update cash with the latest status of the game play
        cashPlaceHolder.text = (PlayerPrefs.GetInt("TotalScoreDB")).ToString();

        //intialize music source
        musicSource.clip = bgMusic;

        //set the toggle music status
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            // Only a stored 0 means music off; any other value plays the background clip assigned
            // just above.
            musicStatus = OFF;
            musicOnOff[ON].SetActive(false);
            musicOnOff[OFF].SetActive(true);
            musicSource.Stop();
        }
        else
        {
            musicStatus = ON;
            musicOnOff[ON].SetActive(true);
            musicOnOff[OFF].SetActive(false);
            musicSource.Play();
        }

        //set the toggle sound status
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            // Sound follows the same rule: a stored 0 mutes all audio through
            // AudioListener.volume, which also covers music from musicSource.
            soundStatus = OFF;
            soundOnOff[ON].SetActive(false);
            soundOnOff[OFF].SetActive(true);
            AudioListener.volume = 0;
        }
        else
        {
            soundStatus = ON;
            soundOnOff[ON].SetActive(true);
            soundOnOff[OFF].SetActive(false);
            AudioListener.volume = 1;
        }

        // Shows the stored totals as they are; missing keys display 0.
        PalletsDeliverShow.text = PlayerPrefs.GetInt("TotalPalletDB").ToString();
        ScoreShow.text = PlayerPrefs.GetInt("TotalScoreDB").ToString();

        // Authentication above finishes in a callback. If it has not succeeded within these 1.2
        // seconds, the Android scores are skipped for this menu visit because DelayScoreUpdateCall
        // checks the authenticated flag.
        Invoke("DelayScoreUpdateCall", 1.2f);
    }

    void DelayScoreUpdateCall()
    {
        // iPhone reports both totals through LeaderboardManager with the ids held in fields.
        // Android reports each total only while Social.localUser.authenticated is true and ignores
        // the result callbacks.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
           LeaderboardManager.ReportScore(PlayerPrefs.GetInt("TotalPalletDB"), TotalPalletsLeaderboardId);
           LeaderboardManager.ReportScore(PlayerPrefs.GetInt("TotalScoreDB"), TotalScoreLeaderboardId);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {


            if (Social.localUser.authenticated)
            {
                Social.ReportScore(PlayerPrefs.GetInt("TotalPalletDB"), "YOUR_PALLETS_LEADERBOARD_ID", (bool success) =>
                {

                });

            }


            if (Social.localUser.authenticated)
            {
                Social.ReportScore(PlayerPrefs.GetInt("TotalScoreDB"), "YOUR_SCORE_LEADERBOARD_ID", (bool success) =>
                {

                });

            }
        }
    }

    //method to configure state and do actions during every frame
    void Update()
    {
        // Runs every frame: re-applies the current state's canvas layout and handles Escape, which
        // on Android is also how the hardware back button arrives, as each screen's back step.
        switch (currentState)
        {
            case MainMenuState.PlayScreen:
                GameStateUpdate(MainMenuState.PlayScreen);
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    // Application.Quit has no effect in the editor.
                    Application.Quit();
                }
                break;

            case MainMenuState.SettingsScreen:
                GameStateUpdate(MainMenuState.SettingsScreen);
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    settingsScreenCanvas.SetActive(false);
                    currentState = MainMenuState.PlayScreen;
                    playScreenCanvas.SetActive(true);
                }
                break;

            case MainMenuState.LevelSelectionScreenN:
                GameStateUpdate(MainMenuState.LevelSelectionScreenN);
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    levelScreenCanvas.SetActive(false);
                    currentState = MainMenuState.PlayScreen;
                    playScreenCanvas.SetActive(true);
                }
                break;

            case MainMenuState.VehicleSelectionScreen:
                GameStateUpdate(MainMenuState.VehicleSelectionScreen);
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    vehicleSelectionCanvas.SetActive(false);
                    // Escape from vehicle selection returns to the amateur level screen, whichever
                    // mode was chosen.
                    currentState = MainMenuState.LevelSelectionScreenN;
                    levelScreenCanvas.SetActive(true);
                }
                break;
            case MainMenuState.LoadingScreen:
                GameStateUpdate(MainMenuState.LoadingScreen);
                break;

            default:
                break;
        }
        Debug.Log("State:" + currentState);
    }
    #region loading Level
    IEnumerator Load()
    {
        // Sets and starts the busy spinner that Start later stops with
        // Handheld.StopActivityIndicator; the zero-second wait ends the coroutine after a single
        // yield.
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0);
    }
    #endregion

    public void AchivementsBtn_Click()
    {
       

        // The achievement and in-app panels replace the play canvas while open, and their back
        // handlers restore it.
        AchivementPanel.SetActive(true);
        playScreenCanvas.SetActive(false);

    }


    public void AchivementsBtn_BackClick()
    {
      
        AchivementPanel.SetActive(false);
        playScreenCanvas.SetActive(true);
    }

    public void InnAppBtn_Click()
    {
    
        InAppPanel.SetActive(true);
        playScreenCanvas.SetActive(false);

    }
    public void InnAppBtn_BackClick()
    {
       
        InAppPanel.SetActive(false);
        playScreenCanvas.SetActive(true);
    }

    public void FBBtn_Click()
    {
       

        // Share pages are opened only on Android and iPhone, each pointing at that platform's
        // store listing; other platforms do nothing.
        if (Application.platform == RuntimePlatform.Android)
        {
          

            Application.OpenURL("http://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.forklift.maze.driver");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        
            Application.OpenURL("http://www.facebook.com/sharer/sharer.php?u=https://itunes.apple.com/us/app/forklift-maze-driver-puzzle-18/idYOUR_IOS_APP_ID?ls=1&mt=8");

        }


    }
    public void g_plusBtn_Click()
    {
     

        // Same platform split as FBBtn_Click, using a different share endpoint.
        if (Application.platform == RuntimePlatform.Android)
        {
          

            Application.OpenURL("https://plus.google.com/share?url=https://play.google.com/store/apps/details?id=com.example.forklift.maze.driver");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
          
            Application.OpenURL("https://plus.google.com/share?url=https://itunes.apple.com/us/app/forklift-maze-driver-puzzle-18/idYOUR_IOS_APP_ID?ls=1&mt=8");
        }

    }

    public void TwitterBtn_Click()
    {
     

        // Same platform split again; the share text passed differs between the two platforms.
        if (Application.platform == RuntimePlatform.Android)
        {
      

            Application.OpenURL("http://twitter.com/share?text=Maze Forklift Runner 3d&url=https://play.google.com/store/apps/details?id=com.example.forklift.maze.driver");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
           
            Application.OpenURL("http://twitter.com/share?text=Forklift Maze Driver Puzzle 18&url=https://itunes.apple.com/us/app/forklift-maze-driver-puzzle-18/idYOUR_IOS_APP_ID?ls=1&mt=8");
        }
    }

    public void SocialPanel_Click()
    {
        // Shows the social panel over the current screen without hiding the play canvas.
        SocialPanel.SetActive(true);
    }

    public void SocialPanel_Back_Click()
    {
        SocialPanel.SetActive(false);
    }

    public void ShowLeaderBoardBtn_Click()
    {
        // Android relies on Start having activated Google Play Games as the Social platform, so
        // Social.ShowLeaderboardUI opens its leaderboard list.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            LeaderboardManager.ShowLeaderboard();
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            Social.ShowLeaderboardUI();
        }


    }

    private static Action<bool> rr;
    private static Action<bool> rs;
    private static Action<bool> ru;


   
    public void SigIncall()
    {
    }
}
