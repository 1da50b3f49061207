/*
 * Runs one gameplay session. Awake adds the level scene chosen by the saved LevelNo. Start picks
 * the saved vehicle, shows the loading panel and schedules timed steps that find the level's spawn
 * objects, place the player and map, and switch to the gameplay panel. Update polls PlayerPrefs
 * for reward results, maps the remaining lives onto the life bar, swaps the visible pallets as
 * PalletCounter rises and forwards joystick buttons to the forklift. Pause, failure and completion
 * each show a panel, mute audio and freeze time 0.3 s later, and Resume undoes that; failure and
 * completion are guarded so each runs once per load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelector : MonoBehaviour
{
    public GameObject Loading, GamePlay, Pause, GameOver, LevelClear, PauseBtn;
    /// <summary>
    /// Set once MissionFailed runs; after that, Update stops reopening the life reward panel and
    /// stops showing the pallet drop message.
    /// </summary>
    private bool GameOverBool;
    /// <summary>
    /// Starts true and is cleared by the first MissionComplete, so the completion steps run at most
    /// once per load unless something sets it back.
    /// </summary>
    public bool LevelClearBool = true;
    public string Environment;
    public GameObject[] Players;
    public GameObject Player , FullMap, MiniMap, PalletMessage, CarChaseMessage, DPallet2Message, TimerImage;
    public Text TimerTxt;
    public GameObject Car;
    /// <summary>
    /// Awake resets it to 0, and Update reads the values 1 and 2 to decide which pallet objects
    /// stay visible; nothing in this class increments it.
    /// </summary>
    public int PalletCounter;
    public GameObject Pallet1, Pallet2, Pallet3, PalletMsg1, PalletDropMsg;
    public forkOperations forkOperationsScript;
    public Scrollbar Lifebar;
    /// <summary>
    /// Start sets it to 8, and a watched life reward sets it back to 8; Update maps values from 8
    /// down to 0 onto Lifebar.size.
    /// </summary>
    public int Lifenumber;
    /// <summary>
    /// Records that the life reward was offered, so a RewardWacthed value of 1 restores lives
    /// rather than time.
    /// </summary>
    private bool RewardHitbool;
    /// <summary>
    /// Public request to offer the time reward; while it is true, Update keeps the reward panel
    /// open, and a watched reward sets carTroubleScript.Timer to 60.
    /// </summary>
    public bool RewardTimerbool;
    public GameObject RewardPanel;
    public carTrouble carTroubleScript;
    public Text RewardTitleText;
    /// <summary>
    /// Guards MissionFailed so that its steps run only on the first call after load.
    /// </summary>
    private bool LevelFailedAdBool = true;
    public GameObject TrainingPanel;
    public GameObject InstanPoint, Env;

    void Awake()
    {
        // LevelNo is offset by 2 to get the build index of the level scene, e.g. LevelNo 0 loads
        // scene 2 and LevelNo 5 loads scene 7. Additive mode keeps this scene and its UI loaded
        // alongside it.
        SceneManager.LoadScene(PlayerPrefs.GetInt("LevelNo") + 2, LoadSceneMode.Additive);

        PalletCounter = 0;
    }

    // Use this for initialization
    void Start()
    {
        // DelayFreeze sets the global timeScale to 0, and that value outlasts a scene load. It is
        // put back to 1 here before the Invoke calls below, which count scaled time.
        Time.timeScale = 1;
        PlayerPrefs.SetInt("NextDB", 0);
        PlayerPrefs.SetInt("RewardWacthed", 0);

        // A missing TrainUserDb key reads as 0, and the first run sets it to 1, so the training
        // panel opens only until the key is stored.
        if (PlayerPrefs.GetInt("TrainUserDb") == 0)
        {
            TrainingPanel.SetActive(true);
            PlayerPrefs.SetInt("TrainUserDb", 1);
        }

        
        // Every vehicle is hidden first; then only the one at the saved SelectedVehicle index is
        // shown and kept in Player. An index outside Players throws here.
        foreach (GameObject C in Players)
        {
            C.SetActive(false);
        }

        Player = Players[PlayerPrefs.GetInt("SelectedVehicle")];
        Player.SetActive(true);


        // A missing Sound key reads as 0 and therefore mutes the listener.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.volume = 0f;
        }
        else
        {
            AudioListener.volume = 1f;
        }

        // The additive level is not ready during Awake, so these steps wait for it. FindLevelObjects
        // at 0.8s must run before InstPlayer at 1s, which reads InstanPoint and Env. Play at 1.5s
        // comes after placement.
        Invoke("FindLevelObjects", 0.8f);
        Invoke("InstPlayer", 1f);

        GamePlay.SetActive(false);
        GameOver.SetActive(false);
        LevelClear.SetActive(false);
        Pause.SetActive(false);
        Loading.SetActive(true);

        Invoke("Play", 1.5f);


        // The pallet count follows the level band: LevelNo 0–24 shows one pallet, 25–49 shows two,
        // and 50 and above shows all three. A negative LevelNo leaves the pallets as the scene has
        // them.
        if (PlayerPrefs.GetInt("LevelNo") >= 0 && PlayerPrefs.GetInt("LevelNo") <= 24)
        {
            Pallet1.SetActive(true);
            Pallet2.SetActive(false);
            Pallet3.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("LevelNo") > 24 && PlayerPrefs.GetInt("LevelNo") <= 49)
        {
            Pallet1.SetActive(true);
            Pallet2.SetActive(true);
            Pallet3.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("LevelNo") > 49)
        {
            Pallet1.SetActive(true);
            Pallet2.SetActive(true);
            Pallet3.SetActive(true);
        }

        // Takes the first forkOperations found in the loaded scenes; the pallet drop check in
        // Update reads and resets it, while the joystick and button handlers fetch the component
        // from Player on each call.
        forkOperationsScript = FindObjectOfType<forkOperations>();

        PalletDropMsg.SetActive(false);

        Lifenumber = 8;

        // The pause button stays hidden until DelayMsg_Disable runs, about 5 s after Start (Play
        // at 1.5 s plus 3.5 s).
        PauseBtn.SetActive(false);
    }

    void DelayMsg_Disable()
    {
        // The carTrouble lookup happens only for levels above 24. On lower levels,
        // carTroubleScript keeps its inspector value, which the time reward in Update writes to.
        if (PlayerPrefs.GetInt("LevelNo") > 24)
        {
            carTroubleScript = FindObjectOfType<carTrouble>();
        }

        PauseBtn.SetActive(true);
        PalletMsg1.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        
        

        
        // This class only ever resets RewardWacthed to 0. Update reacts when it reads 1 (grant
        // whichever reward is pending) or 2 (declined, which fails the mission), then clears it so
        // that each result is handled once.
        if (PlayerPrefs.GetInt("RewardWacthed") == 1)
        {
            if (RewardHitbool)
            {
                Lifenumber = 8;
                RewardPanel.SetActive(false);
                RewardHitbool = false;
            }

            if (RewardTimerbool)
            {
                // Depends on carTroubleScript being assigned; see DelayMsg_Disable.
                carTroubleScript.Timer = 60 ;
                RewardPanel.SetActive(false);
                RewardTimerbool = false;
            }

            PlayerPrefs.SetInt("RewardWacthed", 0);
        }
        else if (PlayerPrefs.GetInt("RewardWacthed") == 2)
        {
            WatchReward_No();
            PlayerPrefs.SetInt("RewardWacthed", 0);
        }

        
        // Lives map to the bar as 8 → 1.0, and 7 down to 1 → tenths of their value, e.g. 5 → 0.5.
        // A count above 8 leaves the bar size unchanged.
        if (Lifenumber == 8)
        {
            Lifebar.size = 1f;
        }
        else if (Lifenumber == 7)
        {
            Lifebar.size = 0.7f;
        }
        else if (Lifenumber == 6)
        {
            Lifebar.size = 0.6f;
        }
        else if (Lifenumber == 5)
        {
            Lifebar.size = 0.5f;
        }
        else if (Lifenumber == 4)
        {
            Lifebar.size = 0.4f;
        }
        else if (Lifenumber == 3)
        {
            Lifebar.size = 0.3f;
        }
        else if (Lifenumber == 2)
        {
            Lifebar.size = 0.2f;
        }
        else if (Lifenumber == 1)
        {
            Lifebar.size = 0.1f;
        }
        else if (Lifenumber <= 0)
        {
            // With no lives left, this offers the life reward again on every frame until a reward
            // result arrives or the game is over. RewardHitbool records which reward to grant.
            Lifebar.size = 0f;

            if (PlayerPrefs.GetInt("LanguageSet") == 0)
            {
                RewardTitleText.text = "Get Extra Life Fuel";
            }
            else
            {
                RewardTitleText.text = "获得额外的生命燃料";
            }

            if (!GameOverBool)
            {
                RewardHitbool = true;
                RewardPanel.SetActive(true);
            }
        }

        // This block runs after the life check, so when both rewards are pending, the time title
        // is the one left showing.
        if (RewardTimerbool)
        {
            if (PlayerPrefs.GetInt("LanguageSet") == 0)
            {
                RewardTitleText.text = "Get Extra Time";
            }
            else
            {
                RewardTitleText.text = "获得额外的时间";
            }

            RewardPanel.SetActive(true);
        }

        

        // The visible set shrinks as pallets are handled. In levels 25–49, one handled pallet
        // leaves only Pallet3; above 49, one handled pallet leaves Pallet2 and Pallet3, and two
        // leave Pallet3. Levels up to 24 and other counts are not changed here, and these states
        // are reapplied every frame.
        if (PlayerPrefs.GetInt("LevelNo") > 24 && PlayerPrefs.GetInt("LevelNo") <= 49 && PalletCounter == 1)
        {
            Pallet1.SetActive(false);
            Pallet2.SetActive(false);
            Pallet3.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("LevelNo") > 49 && PalletCounter == 1)
        {
            Pallet1.SetActive(false);
            Pallet2.SetActive(true);
            Pallet3.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("LevelNo") > 49 && PalletCounter == 2)
        {
            Pallet1.SetActive(false);
            Pallet2.SetActive(false);
            Pallet3.SetActive(true);
        }

        if (!GameOverBool)
        {
            // Shows the drop message once per drop: PalletDropBool is consumed by setting it
            // false, while the static trigger flag is only read.
            if (palletController.PalletDropTriggerBool == true)
            {
                if (forkOperationsScript.PalletDropBool == true)
                {
                    PalletDropMsg.SetActive(true);
                    forkOperationsScript.PalletDropBool = false;
                }
            }
        }

        // With a controller connected, button 5 drives the up press and release handlers and
        // button 4 the down ones, matching ForkFunctions cases 2/3 and 0/1.
        if (RCC_MobileButtons.joystickConnectedbool == true)
        {
            if (Input.GetKeyDown("joystick button 5"))
            {
                Player.GetComponent<forkOperations>().upPressedDown();
            }
            else if (Input.GetKeyUp("joystick button 5"))
            {
                Player.GetComponent<forkOperations>().upPressedUp();
            }

            if (Input.GetKeyDown("joystick button 4"))
            {
                Player.GetComponent<forkOperations>().downPressedDown();
            }
            else if (Input.GetKeyUp("joystick button 4"))
            {
                Player.GetComponent<forkOperations>().downPressedUp();
            }
        }
    }

    public void WatchReward_Yes()
    {
        // Only raises the RewardAdCallDB flag; the result comes back through RewardWacthed, which
        // Update polls.
        PlayerPrefs.SetInt("RewardAdCallDB", 1);
    }

    /// <summary>
    /// Declining closes the panel, drops both pending rewards and fails the mission; Update also
    /// calls this when RewardWacthed is 2.
    /// </summary>
    public void WatchReward_No()
    {
        RewardPanel.SetActive(false);
        RewardHitbool = false;
        RewardTimerbool = false;
        MissionFailed();
    }

    #region Cache Objects & Play/Load Environment 
    void FindLevelObjects()
    {
        // Runs after the additive level has loaded; if either tag is absent, the field stays null
        // and InstPlayer fails on it.
        InstanPoint = GameObject.FindGameObjectWithTag("InsPoint");
        Env = GameObject.FindGameObjectWithTag("search");
    }

    void InstPlayer()
    {

        // Aligns the map with the second child of Env's first child, so Env must have at least
        // that depth.
        FullMap.transform.position = Env.transform.GetChild(0).GetChild(1).transform.position;
        FullMap.transform.rotation = Env.transform.GetChild(0).GetChild(1).transform.rotation;


        Player.transform.position = InstanPoint.transform.position;
        Player.transform.rotation = InstanPoint.transform.rotation;
    }
    void Play()
    {
        // Stops the activity indicator that Load starts before a scene change.
        Handheld.StopActivityIndicator();
        PalletMsg1.SetActive(true);
        // The first pallet message stays up for 3.5 s; then DelayMsg_Disable hides it and shows
        // the pause button.
        Invoke("DelayMsg_Disable", 3.5f);
        Loading.SetActive(false);
        GamePlay.SetActive(true);
    }
    #endregion


    public void Paused()
    {
        // Sets PauseAdCallDB to 1; this class never clears it.
        PlayerPrefs.SetInt("PauseAdCallDB", 1);
        AudioListener.volume = 0f;
        Pause.SetActive(true);
        GamePlay.SetActive(false);
        // The freeze waits 0.3 s. Invoke counts scaled time, and timeScale is still 1 until
        // DelayFreeze itself sets it to 0, so the call does fire.
        Invoke("DelayFreeze", 0.3f);
    }

    public void MissionFailed()
    {
        if (LevelFailedAdBool == true)
        {
            PlayerPrefs.SetInt("LvlFailedAdCallDB", 1);
            // Setting GameOverBool also stops Update from reopening the life reward panel.
            GameOverBool = true;
            AudioListener.volume = 0f;
            GameOver.SetActive(true);
            GamePlay.SetActive(false);
            Invoke("DelayFreeze", 0.3f);
            LevelFailedAdBool = false;
        }
    }

    


    public void MissionComplete()
    {
        if (LevelClearBool == true)
        {
            PlayerPrefs.SetInt("LvlCompleteAdCallDB", 1);
            // Unlocks the following level before the completion panel appears.
            LevelUnlockCall();
            LevelClear.SetActive(true);
            GamePlay.SetActive(false);
            AudioListener.volume = 0f;
            Invoke("DelayFreeze", 0.3f);

            LevelClearBool = false;
        }
    }

    void DelayFreeze()
    {
        Time.timeScale = 0;
    }

    public void Restart()
    {
        // The coroutine starts the activity indicator and ends after one yield; the synchronous
        // load of build index 1 then replaces this scene.
        StartCoroutine(Load());
        SceneManager.LoadScene(1);
    }

    public void Resume()
    {
        // Cancelling matters when Resume comes within 0.3 s of Paused: otherwise the pending
        // DelayFreeze would freeze the game after it had resumed.
        CancelInvoke("DelayFreeze");
        Time.timeScale = 1;
        AudioListener.volume = 1f;
        Pause.SetActive(false);
        GamePlay.SetActive(true);
    }

    public void Menu()
    { 
        StartCoroutine(Load());
        SceneManager.LoadSceneAsync(0);
    }
    
    public void Next()
    {
        // NextDB = 1 records the request to move on; Start resets it to 0 when this scene is
        // entered again.
        PlayerPrefs.SetInt("NextDB", 1);
        StartCoroutine(Load());
        SceneManager.LoadSceneAsync(0);
    }

    public void ForkFunctions(int i)
    {
        // Codes: 0 is down press, 1 is down release, 2 is up press and 3 is up release; any other
        // value does nothing.
        switch (i)
        {
            case 0:
                Player.GetComponent<forkOperations>().downPressedDown();
                break;

            case 1:
                Player.GetComponent<forkOperations>().downPressedUp();
                break;

            case 2:
                Player.GetComponent<forkOperations>().upPressedDown();
                break;

            case 3:
                Player.GetComponent<forkOperations>().upPressedUp();
                break;
        }
    }

    public void SliderValue()
    {
        // Forwards to controllSpeed on the current Player vehicle; a vehicle without that
        // component gives a null reference here.
        Player.GetComponent<controllSpeed>().sliderValueChanged();

    }

    IEnumerator Load()
    {
        // Uses Android's small indicator style. WaitForSeconds(0) only gives the coroutine a
        // single yield before it ends.
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0f);
    }

    void LevelUnlockCall()
    {
        // Completing level n sets UnlockLvl(n+2) to 1, e.g. LevelNo 0 sets UnlockLvl2 and LevelNo
        // 49 sets UnlockLvl51. A LevelNo below 0 or above 71 unlocks nothing.
        if (PlayerPrefs.GetInt("LevelNo") == 0)
        {
            PlayerPrefs.SetInt("UnlockLvl2", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 1)
        {
            PlayerPrefs.SetInt("UnlockLvl3", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 2)
        {
            PlayerPrefs.SetInt("UnlockLvl4", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 3)
        {
            PlayerPrefs.SetInt("UnlockLvl5", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 4)
        {
            PlayerPrefs.SetInt("UnlockLvl6", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 5)
        {
            PlayerPrefs.SetInt("UnlockLvl7", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 6)
        {
            PlayerPrefs.SetInt("UnlockLvl8", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 7)
        {
            PlayerPrefs.SetInt("UnlockLvl9", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 8)
        {
            PlayerPrefs.SetInt("UnlockLvl10", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 9)
        {
            PlayerPrefs.SetInt("UnlockLvl11", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 10)
        {
            PlayerPrefs.SetInt("UnlockLvl12", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 11)
        {
            PlayerPrefs.SetInt("UnlockLvl13", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 12)
        {
            PlayerPrefs.SetInt("UnlockLvl14", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 13)
        {
            PlayerPrefs.SetInt("UnlockLvl15", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 14)
        {
            PlayerPrefs.SetInt("UnlockLvl16", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 15)
        {
            PlayerPrefs.SetInt("UnlockLvl17", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 16)
        {
            PlayerPrefs.SetInt("UnlockLvl18", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 17)
        {
            PlayerPrefs.SetInt("UnlockLvl19", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 18)
        {
            PlayerPrefs.SetInt("UnlockLvl20", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 19)
        {
            PlayerPrefs.SetInt("UnlockLvl21", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 20)
        {
            PlayerPrefs.SetInt("UnlockLvl22", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 21)
        {
            PlayerPrefs.SetInt("UnlockLvl23", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 22)
        {
            PlayerPrefs.SetInt("UnlockLvl24", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 23)
        {
            PlayerPrefs.SetInt("UnlockLvl25", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 24)
        {
            PlayerPrefs.SetInt("UnlockLvl26", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 25)
        {
            PlayerPrefs.SetInt("UnlockLvl27", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 26)
        {
            PlayerPrefs.SetInt("UnlockLvl28", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 27)
        {
            PlayerPrefs.SetInt("UnlockLvl29", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 28)
        {
            PlayerPrefs.SetInt("UnlockLvl30", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 29)
        {
            PlayerPrefs.SetInt("UnlockLvl31", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 30)
        {
            PlayerPrefs.SetInt("UnlockLvl32", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 31)
        {
            PlayerPrefs.SetInt("UnlockLvl33", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 32)
        {
            PlayerPrefs.SetInt("UnlockLvl34", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 33)
        {
            PlayerPrefs.SetInt("UnlockLvl35", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 34)
        {
            PlayerPrefs.SetInt("UnlockLvl36", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 35)
        {
            PlayerPrefs.SetInt("UnlockLvl37", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 36)
        {
            PlayerPrefs.SetInt("UnlockLvl38", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 37)
        {
            PlayerPrefs.SetInt("UnlockLvl39", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 38)
        {
            PlayerPrefs.SetInt("UnlockLvl40", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 39)
        {
            PlayerPrefs.SetInt("UnlockLvl41", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 40)
        {
            PlayerPrefs.SetInt("UnlockLvl42", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 41)
        {
            PlayerPrefs.SetInt("UnlockLvl43", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 42)
        {
            PlayerPrefs.SetInt("UnlockLvl44", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 43)
        {
            PlayerPrefs.SetInt("UnlockLvl45", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 44)
        {
            PlayerPrefs.SetInt("UnlockLvl46", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 45)
        {
            PlayerPrefs.SetInt("UnlockLvl47", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 46)
        {
            PlayerPrefs.SetInt("UnlockLvl48", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 47)
        {
            PlayerPrefs.SetInt("UnlockLvl49", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 48)
        {
            PlayerPrefs.SetInt("UnlockLvl50", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 49)
        {
            PlayerPrefs.SetInt("UnlockLvl51", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 50)
        {
            PlayerPrefs.SetInt("UnlockLvl52", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 51)
        {
            PlayerPrefs.SetInt("UnlockLvl53", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 52)
        {
            PlayerPrefs.SetInt("UnlockLvl54", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 53)
        {
            PlayerPrefs.SetInt("UnlockLvl55", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 54)
        {
            PlayerPrefs.SetInt("UnlockLvl56", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 55)
        {
            PlayerPrefs.SetInt("UnlockLvl57", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 56)
        {
            PlayerPrefs.SetInt("UnlockLvl58", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 57)
        {
            PlayerPrefs.SetInt("UnlockLvl59", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 58)
        {
            PlayerPrefs.SetInt("UnlockLvl60", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 59)
        {
            PlayerPrefs.SetInt("UnlockLvl61", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 60)
        {
            PlayerPrefs.SetInt("UnlockLvl62", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 61)
        {
            PlayerPrefs.SetInt("UnlockLvl63", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 62)
        {
            PlayerPrefs.SetInt("UnlockLvl64", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 63)
        {
            PlayerPrefs.SetInt("UnlockLvl65", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 64)
        {
            PlayerPrefs.SetInt("UnlockLvl66", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 65)
        {
            PlayerPrefs.SetInt("UnlockLvl67", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 66)
        {
            PlayerPrefs.SetInt("UnlockLvl68", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 67)
        {
            PlayerPrefs.SetInt("UnlockLvl69", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 68)
        {
            PlayerPrefs.SetInt("UnlockLvl70", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 69)
        {
            PlayerPrefs.SetInt("UnlockLvl71", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 70)
        {
            PlayerPrefs.SetInt("UnlockLvl72", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 71)
        {
            PlayerPrefs.SetInt("UnlockLvl73", 1);
        }
    }
}
