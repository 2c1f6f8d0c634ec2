/*
 * Runs one level scene: it spawns the level prefab and the chosen bike, sets lighting and
 * checkpoint sliders by level number, times the run, and drives the complete, fail, pause, revive
 * and tutorial panels. Awake builds the level and hides UI, Start places the bike and registers
 * the static instance, and Update advances the timer. Static fields (timer, chance counters, last
 * checkpoint) survive scene reloads, so a revive reloads the scene and resumes from them, while
 * Retry, Home and Next clear them. Button presses arrive through Buttonsargs by name, and video
 * results return through ASCSDKInterface.OnVideoCallBack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;

/// <summary>
/// One per level scene; Start stores it in the static instance, and most flow runs through Invoke
/// chains whose string names must match the private methods below.
/// </summary>
public class GameManager : MonoBehaviour
{

    //-------------------- day night
    public Color DaySkyColour;
    public Color DayEquator;
    public Color DayGround;
    public Color NightSkyColour;
    public Color NightEquator;
    public Color NightGround;
    public Material skyboxDAy;
    public Material skyboxNight2;
    //------------ day night

    public GameObject LevelFailedPanel;
    public GameObject LevelCompletepanel;
    public GameObject starfx;
    public GameObject LevelPausePanel;
    public GameObject settings;
    public GameObject HUDPanel;
    public GameObject blackImage;
    public GameObject lvInsPoint;
    /// <summary>
    /// Start overwrites this with a tag lookup after spawning the bike prefab, so any Inspector
    /// value is replaced.
    /// </summary>
    public GameObject playerBike;

    /// <summary>
    /// Child i-1 of this object is the spawn point for level i; its z is kept even when respawning
    /// at a checkpoint.
    /// </summary>
    public GameObject playerbikepos;
    public GameObject mainCamera;
    public GameObject staranimated;
    public GameObject lives;
    public GameObject controlPanel;
    public GameObject throttleButton;
    public GameObject brakeButton;
    public GameObject pauseButton;
    public GameObject leftButton;
    public GameObject rightButton;
    public GameObject leftRightButton;
    public GameObject jumpButton;
    public GameObject tutorialScreen;
    public GameObject credits;
    public GameObject NotEnoughCoins;
    public GameObject FlashSnap;
    public GameObject BorderImage;
    public GameObject SkipLevelButton;
    public GameObject RAWimageBG;

    public GameObject SkipLevelRewardedButton;
    /// <summary>
    /// Counts HaltGame calls; Start and the Home button set it back to 0.
    /// </summary>
    private int isPause = 0;

    /// <summary>
    /// Indexed by MainMenu.CurrentLevel - 1, so level numbers are 1-based and the array needs one
    /// entry per level.
    /// </summary>
    public GameObject[] levels;
    /// <summary>
    /// Indexed by MainMenu.CurrentBike when Start spawns the player's bike.
    /// </summary>
    public GameObject[] playerBikessssss;
    public int front_flips;
    public int back_flips;
    public int completeCoins;
    /// <summary>
    /// Seconds allowed for three stars, one per level at index CurrentLevel - 1; the two-star limit
    /// is derived from it in Start.
    /// </summary>
    public float[] target_time_for_3_stars;
    /// <summary>
    /// Three-star time plus 17.5% rounded, e.g. 80 s gives 80 + Mathf.Round(14) = 94 s.
    /// </summary>
    private float target_time_for_2_stars;
    public Text starText;
    public Image slideBar;
    public Camera cam;

    public GameObject[] patchIcons;
    public GameObject[] patchicons1;

    public GameObject bannerContainerComp, bannerContainerFail;
    public Texture2D tempPhototexture;
    /// <summary>
    /// Static so it survives the scene reload: the WatchVideo path sets it so Start places the bike
    /// at lastPointPosition instead of the level start.
    /// </summary>
    public static bool isRespawn;

    /// <summary>
    /// Static run time in seconds; it keeps counting across revive reloads and is zeroed only by
    /// Retry, Home and Next.
    /// </summary>
    private static float currentTimer = 0;

    /// <summary>
    /// Stars earned; the completion coroutine sets it to 1, 2 or 3 from the run time, and Retry
    /// resets it to 3.
    /// </summary>
    public static int star = 3;
    /// <summary>
    /// Failures counted by CheckLevelFail; Faileddelay switches to the snapshot path once it
    /// reaches 2 and then zeroes it.
    /// </summary>
    private static int isFail = 0;

    /// <summary>
    /// Remaining revive offers, 2 per run. After a checkpoint, the first CheckLevelFail offers a
    /// revive and leaves 1, the second offers again and leaves 0, and a third goes straight to
    /// Faileddelay.
    /// </summary>
    private static int ischance = 2;
    /// <summary>
    /// Raised by each Faileddelay and cancel; once it reaches 2, levelFailed and cancel show
    /// SkipLevelButton.
    /// </summary>
    private static int skipcount = 0;
    public static bool isRewardPanelShown = false;
    /// <summary>
    /// Zero means no checkpoint reached yet; the fail logic only tests x != 0 to decide whether a
    /// revive can be offered.
    /// </summary>
    public static Vector3 lastPointPosition = Vector3.zero;
    /// <summary>
    /// Input state written by isThrottledefine, isbrakedefine, isLeftdefine and isrightdefine; the
    /// Pause button clears all four.
    /// </summary>
    public bool isThrottleforward = false;
    public bool isBrakebackward = false;
    public bool isleftside = false;
    public bool isRightside = false;
    public bool isFailRewarded = false;
    public bool skipAd = false;
    public bool doubleCashAd = false;
    public Text frontFlipText;
    public Text backFlipText;
    public Text completeNumberText;
    public Text totalTimeText;
    public Text frontFlipCoinsText;
    public Text backFlipCoinsText;
    public Text completeCoinsText;
    public Text totalTimeCoinsText;
    public Text totalText;
    public Text lifeText;
    public Text currentTimeText;
    public Text starTextNeededText;
    public Text UseCoinsText;
    public Text TotalCoinsText;

    public AudioSource CompleteSound;
    public AudioSource FailedSound;
    public AudioSource chechkpointsound;
    public AudioSource buttonsound;
    public AudioSource gamePlayeAudio;
    public AudioSource CoinSound;
    public AudioSource FireWorkSound;
    public AudioSource GoodJobSound;
    public Slider playerDirection;
    public Slider checkpoint1;
    public Slider checkpoint2;
    public Slider checkpoint3;
    public Slider checkpoint4;
    public Slider checkpoint5;
    public Material tubeTransparent;
    

    public Material SkyBoxNew;

    public Sprite[] button_tilt;
    public Button controlButton;

    /// <summary>
    /// Set in Start, not Awake, so other scripts reading it before this Start runs do not see this
    /// scene's manager.
    /// </summary>
    public static GameManager instance;

    public Transform completeCamPos;

    public bool isTutorialInProgress;
    /// <summary>
    /// While true the timer stands still; Start sets it true and the first throttle press sets it
    /// false, so timing begins on the first throttle.
    /// </summary>
    public bool isCompleted=true;
    public bool isFinished = false;

    public bool upgrade = false;
    public int levelNumber;
    /// <summary>
    /// Revive price set in Start from the level number and charged by the "usecoins" button.
    /// </summary>
    public int CoinsToRevive;

    public GameObject splash;


    public GameObject staticAdComp;

    public GameObject completeeeComp;

    /// <summary>
    /// Static so it survives the scene change made in ForceFullyPurchasedMenu.
    /// </summary>
    public static bool isForceFullyPurchasing = false;
    public GameObject ForceFullyPurchase;

    public GameObject loading, loading2;
    public GameObject cashDoubler;

    public GameObject watchVideoLoading;
    public GameObject[] cashDoublerEnablerObjects;
    public GameObject watchVideoButton, skipButton;
    public GameObject notAvailableSkip, notAvailableCoin2X, notAvailableRevive;

    /// <summary>
    /// Static count of revives on the CheckLevelForJungleFail path; after 3 it falls back to the
    /// normal chance logic.
    /// </summary>
    public static int jungleFreeRevive = 0;

    public GameObject AskPermissionPanel;
    public GameObject revivePanal;
    public GameObject Waterrr;
    public GameObject removeAdPanalAfterSucess;
    /// <summary>
    /// Lets OnApplicationFocus ignore focus gains until focus has been lost once.
    /// </summary>
    private bool isFirstTime = true;
    private static bool isRemoveAdsOnce=false;


    #region tutorialing part
    public GameObject trainingLevelThreee;
    public GameObject brakeTrainingLevelSeven;
    public GameObject inAirTrainingLevelFour;
    public GameObject inAirTrainingRightButtonLevelFour;
    public GameObject backFlip,frontFlip;
    /// <summary>
    /// True while the right-button in-air tutorial step is running; isLeftdefine sets it and
    /// isrightdefine clears it.
    /// </summary>
    private bool isInAirRight;
    #endregion

    /// <summary>
    /// Tutorial objects sharing one parent whose Animator Awake disables and
    /// GameManagerTutorialEnable turns on again.
    /// </summary>
    public GameObject[] objects;
    public GameObject rateUsPanelShow;
    public Text[] doubleCoinText;

    /// <summary>
    /// Builds the level before any Start runs: it resets tutorial flags, sets gravity, instantiates
    /// the level prefab, and hides panels and helper objects.
    /// </summary>
    private void Awake()
    {
       
        notAvailableCoin2X.SetActive(false);
        backFlip.SetActive(false);
        frontFlip.SetActive(false);
        upgrade = false;
        TutorialInAirLevel3Enabled.isInAir = false;
        inAirTrainingRightButtonLevelFour.SetActive(false);
        brakeTrainingLevelSeven.SetActive(false);
        trainingLevelThreee.SetActive(false);
        inAirTrainingLevelFour.SetActive(false);
        // Physics.gravity is global and persists across scene loads, so each level start sets it
        // back to -10.
        Physics.gravity = new Vector3(0, -10f, 0);
        // Levels 9, 10 and 25 are raised above the insertion point by 1, 5 and 80 units; all
        // others sit on it.
        if (MainMenu.CurrentLevel != 9 && MainMenu.CurrentLevel != 10 && MainMenu.CurrentLevel != 25)
        {
            Instantiate(levels[MainMenu.CurrentLevel - 1], lvInsPoint.transform.position, Quaternion.identity);
        }
        else
        {
            if (MainMenu.CurrentLevel == 10)
            {
                Instantiate(levels[MainMenu.CurrentLevel - 1], lvInsPoint.transform.position+new Vector3(0,5,0), Quaternion.identity);
            }
            else if (MainMenu.CurrentLevel == 25)
            {
                Instantiate(levels[MainMenu.CurrentLevel - 1], lvInsPoint.transform.position + new Vector3(0, 80, 0), Quaternion.identity);
            }
            else
            {
                Instantiate(levels[MainMenu.CurrentLevel - 1], lvInsPoint.transform.position + new Vector3(0, 1, 0), Quaternion.identity);
            }
           
        }
        // Levels below 20 show three checkpoint sliders and the water object; level 20 and above
        // show five sliders and hide the water.
        if (MainMenu.CurrentLevel < 20)
        {
            checkpoint1.gameObject.SetActive(true);
            checkpoint2.gameObject.SetActive(true);
            checkpoint3.gameObject.SetActive(true);
            checkpoint4.gameObject.SetActive(false);
            checkpoint5.gameObject.SetActive(false);
        }
        else if (MainMenu.CurrentLevel >= 20)
        {
            checkpoint1.gameObject.SetActive(true);
            checkpoint2.gameObject.SetActive(true);
            checkpoint3.gameObject.SetActive(true);
            checkpoint4.gameObject.SetActive(true);
            checkpoint5.gameObject.SetActive(true);
            Waterrr.SetActive(false);
        }
        if (MainMenu.CurrentLevel < 20)
        {
            Waterrr.SetActive(true);
        }

        staticAdComp.SetActive(false);
        ForceFullyPurchase.SetActive(false);
        isForceFullyPurchasing = false;
        loading.SetActive(false);
        loading2.SetActive(false);
        notAvailableSkip.SetActive(false);
        isInAirRight = false;
        notAvailableRevive.SetActive(false);
        // The skip button stays (hidden) only on levels 10, 12, 13 and 17, the only levels where
        // CheckLevelFail shows it; on every other level it is destroyed.
        if (MainMenu.CurrentLevel == 10 || MainMenu.CurrentLevel == 12 || MainMenu.CurrentLevel == 13 || MainMenu.CurrentLevel == 17)
        {
            skipButton.SetActive(false);
        }
        else
        {
            Destroy(skipButton.gameObject);
        }
        watchVideoButton.SetActive(true);

        upgrade = false;

        // Tutorial objects start hidden with their parent Animator off; objects must hold at least
        // one entry whose parent has an Animator.
        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].SetActive(false);
        }
        objects[0].transform.parent.GetComponent<Animator>().enabled = false;
        // Checks the saved race-tutorial flag two seconds after start rather than at once.
        Invoke("MarkRaceTutorialDone", 2f);
        RandomGameIcon();
    }
    /// <summary>
    /// Marks the throttle tutorial as done for disableTutorial when PlayerPrefs shows it was
    /// finished in an earlier session.
    /// </summary>
    private void MarkRaceTutorialDone()
    {
        if (PlayerPrefs.GetInt("TutorialRace") == 1)
        {
            disableTutorial.is3rdLevelTut = true;
        }
    }
    #region enableTutorial
    /// <summary>
    /// Reverses Awake's hiding: it re-enables the parent Animator and shows every tutorial object.
    /// </summary>
    public void GameManagerTutorialEnable()
    {
        objects[0].transform.parent.GetComponent<Animator>().enabled = true;
        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].SetActive(true);
        }
    }
    /// <summary>
    /// Shows the throttle training overlay and locks every control button except the throttle, so
    /// only the taught input can be used.
    /// </summary>
    public void EnableTutoraialObjects()
    {
        trainingLevelThreee.SetActive(true);
        jumpButton.GetComponent<Button>().interactable = false;
        rightButton.GetComponent<Button>().interactable = false;
        leftButton.GetComponent<Button>().interactable = false;
        brakeButton.GetComponent<Button>().interactable = false;
        pauseButton.GetComponent<Button>().interactable = false;
    }
    /// <summary>
    /// Saves TutorialRace = 1, so isThrottledefine and MarkRaceTutorialDone treat the throttle
    /// tutorial as done on later starts, then unlocks the controls.
    /// </summary>
    public void DisableTutoraialObjects()
    {
        PlayerPrefs.SetInt("TutorialRace", 1);
        disableTutorial.is3rdLevelTut = true;
        jumpButton.GetComponent<Button>().interactable = true;
        rightButton.GetComponent<Button>().interactable = true;
        leftButton.GetComponent<Button>().interactable = true;
        brakeButton.GetComponent<Button>().interactable = true;
        pauseButton.GetComponent<Button>().interactable = true;
    }
    /// <summary>
    /// Shows the brake overlay if needed and leaves only the brake button interactive.
    /// </summary>
    public void EnableBrakeTutorialControls()
    {
        if (!brakeTrainingLevelSeven.activeSelf)
        {
            brakeTrainingLevelSeven.SetActive(true);
        }
        jumpButton.GetComponent<Button>().interactable = false;
        rightButton.GetComponent<Button>().interactable = false;
        leftButton.GetComponent<Button>().interactable = false;
        throttleButton.GetComponent<Button>().interactable = false;
        brakeButton.GetComponent<Button>().interactable = true;
        
        pauseButton.GetComponent<Button>().interactable = false;
    }
    /// <summary>
    /// Hides the brake overlay and makes every control button interactive again.
    /// </summary>
    public void DisableBrakeTutorialControls()
    {
        brakeTrainingLevelSeven.SetActive(false);
        jumpButton.GetComponent<Button>().interactable = true;
        rightButton.GetComponent<Button>().interactable = true;
        throttleButton.GetComponent<Button>().interactable = true;
        leftButton.GetComponent<Button>().interactable = true;
        brakeButton.GetComponent<Button>().interactable = true;
        pauseButton.GetComponent<Button>().interactable = true;
    }
    #endregion
    /// <summary>
    /// Runs after every Awake: it resets run flags, formats the stored timer, sets the revive price
    /// and audio, spawns and places the bike, applies the sky, and colours the checkpoints already
    /// passed.
    /// </summary>
    void Start()
    {
        isCompleted = true;
        skipAd = false;
        doubleCashAd = false;
        // A pause or tutorial in the previous scene may have left timeScale at 0, and it persists
        // across loads.
        Time.timeScale = 1f;
        string minutes=string.Empty;
        string seconds=string.Empty;

        claimedRewardText.SetActive(false);
        // currentTimer 125.4 gives minutes "02" and seconds 5.4 formatted as "05", shown as "02 :
        // 05".
        minutes=((int)currentTimer / 60).ToString("00");
        seconds=(currentTimer % 60).ToString("00");
        currentTimeText.text = minutes + " : " + seconds;
        rateUsPanelShow.SetActive(false);
        // The two-star limit is 17.5% over the three-star time; see target_time_for_2_stars for a
        // worked value.
        target_time_for_2_stars = target_time_for_3_stars[MainMenu.CurrentLevel-1] + Mathf.Round(target_time_for_3_stars[MainMenu.CurrentLevel-1] * 0.175f);
        if (!MainMenu.musiconoff)
        {
            gamePlayeAudio.Stop();
        }
        if (MainMenu.soundonoff)
        {
            AudioListener.pause = false;
        }
        else
        {
            AudioListener.pause = true;
        }
        // Revive price is level × 700 from level 2 up (level 4 costs 2800); level 1 costs 500.
        if (MainMenu.CurrentLevel > 1)
        {
            
            CoinsToRevive = MainMenu.CurrentLevel * 700;
            UseCoinsText.text = CoinsToRevive.ToString();
        }
        else
        {
            CoinsToRevive = 500;
            UseCoinsText.text = CoinsToRevive.ToString();
        }


        isPause = 0;
        MainMenu.isLaunch = true;

        GameManager.instance = this;

        // The bike prefab must carry the BikeTag tag, because the next lookup finds it by tag and
        // not by the returned object.
        Instantiate(playerBikessssss[MainMenu.CurrentBike], playerbikepos.transform.GetChild(MainMenu.CurrentLevel - 1).position, Quaternion.identity);

        // The saved control mode (0 or 1) picks the sprite; the "control" button toggles it.
        controlButton.image.sprite = button_tilt[PlayerPrefs.GetInt("control")];

        playerBike = GameObject.FindGameObjectWithTag("BikeTag");

        playerBike.GetComponent<Motorcycle_Controller>().currentControl();
        // Levels 2, 3 and 8 skip the black fade; on other levels a missing Animator is swallowed
        // by the catch.
        if (MainMenu.CurrentLevel == 8 || MainMenu.CurrentLevel == 2||MainMenu.CurrentLevel==3)
        {
            blackImage.SetActive(false);
        }
        else
        {
            if (MainMenu.CurrentLevel != 8)
            {
                try
                {
                    blackImage.SetActive(true);
                    blackImage.GetComponent<Animator>().SetTrigger("play");
                }
                catch (System.Exception)
                {
                }
            }
        }
        if (PlayerPrefs.GetInt("RateusDone", 0) == 1)
        {
            PlayerPrefs.SetInt("RateusDone", 1);
        }
        
        // A respawn keeps the level's spawn z and uses the checkpoint's x and y; levels 20 and up
        // add 2 to x.
        if (isRespawn)
        {
            if (MainMenu.CurrentLevel < 20)
            {
                playerBike.transform.position = new Vector3(lastPointPosition.x, lastPointPosition.y, playerbikepos.transform.GetChild(MainMenu.CurrentLevel - 1).position.z);
            }
            else
            {
                playerBike.transform.position = new Vector3(lastPointPosition.x + 2f, lastPointPosition.y, playerbikepos.transform.GetChild(MainMenu.CurrentLevel - 1).position.z);
            }
            playerBike.transform.rotation = Quaternion.identity;
        }
        else
        {
            playerBike.transform.position = playerbikepos.transform.GetChild(MainMenu.CurrentLevel - 1).position;
            playerBike.transform.rotation = Quaternion.identity;
        }

        if (MainMenu.CurrentLevel == 16 || MainMenu.CurrentLevel == 18)
        {
            RenderSettings.skybox = skyboxNight2;
            RenderSettings.ambientSkyColor = NightSkyColour;
            RenderSettings.ambientEquatorColor = NightEquator;
            RenderSettings.ambientGroundColor = NightGround;
        }
        else if (MainMenu.CurrentLevel == 17 || MainMenu.CurrentLevel == 12 || MainMenu.CurrentLevel == 4 || MainMenu.CurrentLevel == 23 || MainMenu.CurrentLevel == 24)
        {
            RenderSettings.skybox = skyboxDAy;
            RenderSettings.ambientSkyColor = DaySkyColour;
            RenderSettings.ambientEquatorColor = DayEquator;
            RenderSettings.ambientGroundColor = DayGround;
        }


        else
        {
            RenderSettings.skybox = SkyBoxNew;
            RenderSettings.ambientSkyColor = DaySkyColour;
            RenderSettings.ambientEquatorColor = DayEquator;
            RenderSettings.ambientGroundColor = DayGround;
        }
        // Checkpoint n colours sliders 1 to n green, using each slider's child 2, then child 0,
        // Image; values outside 1–5 colour none.
        if (isRespawn)
        {
            if (Checkpoint.lastCheckPoint == 1)
            {
                checkpoint1.transform.GetChild(2).GetChild(0).GetComponent<Image>().color = Color.green;
            }
            else if (Checkpoint.lastCheckPoint == 2)
            {
                checkpoint1.transform.GetChild(2).GetChild(0).GetComponent<Image>().color = Color.green;
                checkpoint2.transform.GetChild(2).GetChild(0).GetComponent<Image>().color = Color.green;
            }
            else if (Checkpoint.lastCheckPoint == 3)
            {
                checkpoint1.transform.GetChild(2).GetChild(0).GetComponent<Image>().color = Color.green;
                checkpoint2.transform.GetChild(2).GetChild(0).GetComponent<Image>().color = Color.green;
                checkpoint3.transform.GetChild(2).GetChild(0).GetComponent<Image>().color = Color.green;
            }
            else if (Checkpoint.lastCheckPoint == 4)
            {
                checkpoint1.transform.GetChild(2).GetChild(0).GetComponent<Image>().color = Color.green;
                checkpoint2.transform.GetChild(2).GetChild(0).GetComponent<Image>().color = Color.green;
                checkpoint3.transform.GetChild(2).GetChild(0).GetComponent<Image>().color = Color.green;
                checkpoint4.transform.GetChild(2).GetChild(0).GetComponent<Image>().color = Color.green;
            }
            else if (Checkpoint.lastCheckPoint == 5)
            {
                checkpoint1.transform.GetChild(2).GetChild(0).GetComponent<Image>().color = Color.green;
                checkpoint2.transform.GetChild(2).GetChild(0).GetComponent<Image>().color = Color.green;
                checkpoint3.transform.GetChild(2).GetChild(0).GetComponent<Image>().color = Color.green;
                checkpoint4.transform.GetChild(2).GetChild(0).GetComponent<Image>().color = Color.green;
                checkpoint5.transform.GetChild(2).GetChild(0).GetComponent<Image>().color = Color.green;
            }
        }
        // Needs Checkpoint.inst to exist by the time Start runs.
        Checkpoint.inst.LevelStartFunnelInitilize();
    }
    void hideHud()
    {
        HUDPanel.SetActive(false);
    }
    /// <summary>
    /// Entry point for removeAdsAfterSucess; any exception is swallowed.
    /// </summary>
    public void RemoveAdddd()
    {
        try
        {
            removeAdsAfterSucess();
        }
        catch (System.Exception)
        {
        }
    }

    /// <summary>
    /// Advances the run timer, enforces the level 3 back-flip rule, handles the Escape key and
    /// refreshes the coin counter every frame.
    /// </summary>
    void Update()
    {

        #region update timer

        string minutes=string.Empty;
        string seconds=string.Empty;
        // Runs only after the first throttle press has cleared isCompleted; currentTimer is
        // static, so time keeps adding up across revive reloads.
        if (!isCompleted)
        {
            currentTimer += Time.deltaTime;
            minutes = ((int)currentTimer / 60).ToString("00");
            seconds = (currentTimer % 60).ToString("00");
            currentTimeText.text = minutes + " : " + seconds;
        }


        #endregion

        // While the back-flip hint is shown on level 3, left input is forced off every frame.
        if (backFlip.activeSelf && MainMenu.CurrentLevel==3)
        {
            isleftside = false;
            isLeftdefine(false);
        }
        // Both branches call SDKExit; IsSupportExit only decides which branch runs.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (ASCSDKInterface.Instance.IsSupportExit())
            {
                //介绍推荐界面
                ASCSDKInterface.Instance.SDKExit();
            }
            else
            {
                //退出游戏
                ASCSDKInterface.Instance.SDKExit();
            }
        }
        // Read from PlayerPrefs every frame, so changes made by coin spending or rewards appear
        // without extra calls.
        TotalCoinsText.text = PlayerPrefs.GetInt("Coins").ToString();
    }

    /// <summary>
    /// Loads the scene that follows this one in build order.
    /// </summary>
    void ShowInfoPanel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
    /// <summary>
    /// Hides the video revive (child 1) and child 5 of the failed panel and shows child 0 in their
    /// place.
    /// </summary>
    public void CancelRewardedAdsss()
    {
        LevelFailedPanel.transform.GetChild(1).gameObject.SetActive(false);
        LevelFailedPanel.transform.GetChild(0).gameObject.SetActive(true);
        LevelFailedPanel.transform.GetChild(5).gameObject.SetActive(false);
    }
    /// <summary>
    /// Hides the HUD and makes the bike heavy with high drag so it settles; EnaableControlLevel11
    /// restores mass 2, drag 1 and angular drag 2.5.
    /// </summary>
    public void DisableControlLevel11()
    {
        HUDPanel.SetActive(false);
        Motorcycle_Controller.instance.body.mass = 50;
        Motorcycle_Controller.instance.body.drag = 6f;
        Motorcycle_Controller.instance.body.angularDrag = 6f;
    }
    public void EnaableControlLevel11()
    {
        HUDPanel.SetActive(true);
        Motorcycle_Controller.instance.body.mass = 2;
        Motorcycle_Controller.instance.body.drag = 1f;
        Motorcycle_Controller.instance.body.angularDrag = 2.5f;
    }



    /// <summary>
    /// Random.Range with ints excludes the upper bound, so index 0, 1 or 2 is shown in both icon
    /// arrays; shorter arrays throw and the catch ignores it.
    /// </summary>
    public void RandomGameIcon()
    {
        
        try
        {
            int randomIndex = UnityEngine.Random.Range(0, 3);
            patchIcons[randomIndex].SetActive(true);
            patchicons1[randomIndex].SetActive(true);
        }
        catch (System.Exception)
        {
        }
    }
    public void GameLinks(string link)
    {
        Application.OpenURL(link);
    }
    /// <summary>
    /// Saves the rating as done, opens the store page and runs the completion steps 0.1 s later.
    /// </summary>
    public void RateUsFunction()
    {
        try
        {
            rateUsPanelShow.SetActive(false);
            PlayerPrefs.SetInt("RateusDone", 1);
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bikestunt&referrer=utm_source=shareforbike");

            Invoke("rateUsComplete", 0.1f);
        }
        catch (System.Exception)
        {
        }
    }
    public void YesEmailFunction()
    {
        rateUsPanelShow.SetActive(false);
        PlayerPrefs.SetInt("RateusDone", 1);

        Invoke("rateUsComplete", 0.1f);
    }
    /// <summary>
    /// Stores RateusDone = 0 instead of 1 and still runs the completion steps.
    /// </summary>
    public void RateUsLaterFunction()
    {
        rateUsPanelShow.SetActive(false);
        PlayerPrefs.SetInt("RateusDone", 0);


        Invoke("rateUsComplete", 0.1f);
    }
    /// <summary>
    /// The same completion steps as levelComplete's first branch, plus hiding the rating panel; it
    /// resets the skip and fail counters.
    /// </summary>
    public void rateUsComplete()
    {
        try
        {

            rateUsPanelShow.SetActive(false);
            Invoke("PlayGoodJobSound", 0.1f);
            skipcount = 0;
            isFail = 0;
            playerBike.GetComponent<Motorcycle_Controller>().audioSource.Stop();
            LevelCompletepanel.SetActive(true);
            gamePlayeAudio.Stop();

            // The unlocked-level record only grows: it is written when the current level is at
            // least the stored value.
            if (MainMenu.CurrentLevel >= PlayerPrefs.GetInt("Levels"))
            {
                PlayerPrefs.SetInt("Levels", MainMenu.CurrentLevel);
            }

            StartCoroutine(complete_panel_coins_scenerio());

            Invoke("Completedelay", 0.7f);
            Invoke("ShortenFarClip", 0.1f);
        }
        catch (System.Exception)
        {
        }
    }
    /// <summary>
    /// Called when the finish is reached; it may show an interstitial, then runs the completion
    /// flow once.
    /// </summary>
    public void levelComplete()
    {
        if (ASCSDKInterface.Instance.GetIntersFlag())
        {
            ASCSDKInterface.Instance.ShowInters();
        }
        Motorcycle_Controller.instance.is_OverrideControls = false;
        // Guards against repeat calls: once either result panel is open, nothing happens.
        if (!LevelCompletepanel.activeSelf && !LevelFailedPanel.activeSelf)
        {
            Invoke("PlayGoodJobSound", 0.1f);
            skipcount = 0;
            isFail = 0;
            print(PlayerPrefs.GetInt("Levels"));

            if (MainMenu.CurrentLevel >= PlayerPrefs.GetInt("Levels"))
            {
                PlayerPrefs.SetInt("Levels", MainMenu.CurrentLevel);
                print(PlayerPrefs.GetInt("Levels"));
            }
            
            // For stored RateusDone values 0 and 1 every branch runs the same completion steps,
            // either inline or through rateUsComplete; any other stored value runs none of them.
            if (MainMenu.CurrentLevel % 3 != 0 && MainMenu.CurrentLevel <= 9 && PlayerPrefs.GetInt("RateusDone") == 0)
            {
                playerBike.GetComponent<Motorcycle_Controller>().audioSource.Stop();
                LevelCompletepanel.SetActive(true);
                gamePlayeAudio.Stop();

                StartCoroutine(complete_panel_coins_scenerio());

                Invoke("Completedelay", 0.7f);
                Invoke("ShortenFarClip", 0.1f);
            }
            else if (MainMenu.CurrentLevel % 3 == 0 && MainMenu.CurrentLevel <= 9 && PlayerPrefs.GetInt("RateusDone") == 1)
            {
                rateUsComplete();
            }
            else if (MainMenu.CurrentLevel % 3 != 0 && MainMenu.CurrentLevel <= 9 && PlayerPrefs.GetInt("RateusDone") == 1)
            {
                rateUsComplete();
            }
            else if (PlayerPrefs.GetInt("RateusDone") == 1 || PlayerPrefs.GetInt("RateusDone") == 0)
            {
                rateUsComplete();
            }

        }
    }
    public void Privacy()
    {
        Application.OpenURL("http://www.studio.example/home/privacypolicy");
    }

    public void HideControls()
    {
        jumpButton.SetActive(false);
        rightButton.SetActive(false);
        leftButton.SetActive(false);
        throttleButton.SetActive(false);
        brakeButton.SetActive(false);
        Motorcycle_Controller.instance.Fffff();
        isThrottledefine(false);
        isLeftdefine(false);
        isrightdefine(false);
        isbrakedefine(false);
    }
    public void ShowControls()
    {
        jumpButton.SetActive(true);
        rightButton.SetActive(true);
        leftButton.SetActive(true);
        throttleButton.SetActive(true);
        brakeButton.SetActive(true);
    }
    #region otherEnableFunctionFN
    public void EnableInAirTutorial()
    {
        if (!inAirTrainingLevelFour.activeSelf)
        {
            inAirTrainingLevelFour.SetActive(true);
        }
        jumpButton.GetComponent<Button>().interactable = false;
        rightButton.GetComponent<Button>().interactable = false;
        leftButton.GetComponent<Button>().interactable = true;
        throttleButton.GetComponent<Button>().interactable = false;
        brakeButton.GetComponent<Button>().interactable = false;
        pauseButton.GetComponent<Button>().interactable = false;
    }
    public void EnableInAirRightButtonTutorial()
    {
        inAirTrainingLevelFour.SetActive(false);
        inAirTrainingRightButtonLevelFour.SetActive(true);
        jumpButton.GetComponent<Button>().interactable = false;
        rightButton.GetComponent<Button>().interactable = true;
        leftButton.GetComponent<Button>().interactable = false;
        throttleButton.GetComponent<Button>().interactable = false;
        brakeButton.GetComponent<Button>().interactable = false;
        pauseButton.GetComponent<Button>().interactable = false;
    }
    public void DisableInAirRightButtonTutorial()
    {
        inAirTrainingLevelFour.SetActive(false);
        inAirTrainingRightButtonLevelFour.SetActive(false);
        jumpButton.GetComponent<Button>().interactable = true;
        rightButton.GetComponent<Button>().interactable = true;
        throttleButton.GetComponent<Button>().interactable = true;
        leftButton.GetComponent<Button>().interactable = true;
        brakeButton.GetComponent<Button>().interactable = true;
        pauseButton.GetComponent<Button>().interactable = true;
    }
    #endregion
    void PlayGoodJobSound()
    {
        GoodJobSound.Play();
    }


    /// <summary>
    /// Runs the level complete panel: it picks stars from the run time, then counts up four coin
    /// amounts one after another, each over about a second, adds them into totalText, and saves the
    /// sum to PlayerPrefs.
    /// </summary>
    public IEnumerator complete_panel_coins_scenerio()
    {
        var delay = new WaitForSeconds(0.2f);
        var delay2 = new WaitForSeconds(0.15f);
        string minutes=string.Empty;
        string seconds=string.Empty;
        // Times are cut to whole seconds before the test. With a 3-star target of 80 and a 2-star
        // limit of 94: 80.9 s gives 3 stars, 94.5 s gives 2, and 95 s gives 1 with "01:34" shown
        // as the 2-star goal.
        if ((int)currentTimer <= (int)target_time_for_3_stars[MainMenu.CurrentLevel-1])
        {
            star = 3;
            starText.text = "3";

            starTextNeededText.text = " 你获得了3颗星 ";
            slideBar.fillAmount = 1;
        }
        else if ((int)currentTimer <= (int)target_time_for_2_stars)
        {
            minutes = ((int)target_time_for_3_stars[MainMenu.CurrentLevel - 1] / 60).ToString("00");
            seconds = (target_time_for_3_stars[MainMenu.CurrentLevel - 1] % 60).ToString("00");
            starTextNeededText.text = "离3颗星还需要: " + minutes + ":" +seconds;

            star = 2;
            starText.text = "2";
            slideBar.fillAmount = 0.67f;
        }
        else
        {
            minutes = ((int)target_time_for_2_stars / 60).ToString("00");
            seconds = (target_time_for_2_stars % 60).ToString("00");
            starTextNeededText.text = "离2颗星还需要: " +minutes + ":" +seconds;

            star = 1;
            starText.text = "1";
            slideBar.fillAmount = 0.33f;
        }


        LevelCompletepanel.GetComponent<Animator>().enabled = true;
        yield return delay;
        completeNumberText.text = MainMenu.CurrentLevel.ToString();
        frontFlipText.text = front_flips.ToString();
        backFlipText.text = back_flips.ToString();

        minutes = ((int)currentTimer / 60).ToString("00");
        seconds = (currentTimer % 60).ToString("00");
        totalTimeText.text = minutes + ":" + seconds;

        // COIN ANIMATION

        yield return delay;
        totalText.text = 0.ToString();


        //----- level complete coin animation

        float duration = 1f;

        // Base reward is level × 2400, e.g. 12000 on level 5.
        int target = MainMenu.CurrentLevel * 2400;
        int score = 0;                    //  start score
        int start = score;

        CoinSound.Play();

        float timer = 0;

        // Mathf.Lerp moves from 0 toward target as progress goes from 0 to 1; the assignment after
        // the loop makes sure the exact target is shown.
        while (timer < duration)
        {
            float progress = timer / duration;

            // Interpolate toward target
            score = (int)Mathf.Lerp(start, target, progress);

            // Update the UI
            completeCoinsText.text = score.ToString();
            totalText.text = score.ToString();

            


            // Wait for next frame
            yield return null;
            timer += Time.deltaTime;
        }

        // Ensure exact final value
        score = target;
        completeCoinsText.text = score.ToString();
        int totalCoins = score;
        totalText.text = totalCoins.ToString();

        //----- back flip completion coin animation

        target = back_flips * 100;
        // Zero flips give a zero duration, so the loop is skipped and no division by zero happens.
        duration = (target > 0) ? 1f : 0f;
        score = 0;
        start = score;
        // Re-reads the running total from the label, so totalText must hold a plain integer at
        // this point.
        int lastTotalText = int.Parse(totalText.text);
        timer = 0;
        while (timer < duration)
        {
            float progress = timer / duration;

            // Interpolate toward target
            score = (int)Mathf.Lerp(start, target, progress);

            // Update the UI
            backFlipCoinsText.text = score.ToString();
            totalText.text = (lastTotalText + score).ToString();

            // Wait for next frame
            yield return null;
            timer += Time.deltaTime;
        }

        // Ensure exact final value
        score = target;
        backFlipCoinsText.text = score.ToString();
        totalCoins += score;
        totalText.text = totalCoins.ToString();

        //----- front flip completion coin animation

        target = front_flips * 100;
        duration = (target > 0) ? 1f : 0f;
        score = 0;
        start = score;
        lastTotalText = int.Parse(totalText.text);
        // Fires the panel's "_1" trigger and may update the saved stars while the front-flip count
        // is still running.
        MissOutCashDoubler();

        timer = 0;
        while (timer < duration)
        {
            float progress = timer / duration;

            // Interpolate toward target
            score = (int)Mathf.Lerp(start, target, progress);

            // Update the UI
            frontFlipCoinsText.text = score.ToString();
            totalText.text = (lastTotalText + score).ToString();


            // Wait for next frame
            yield return null;
            LevelCompletepanel.GetComponent<Animator>().SetTrigger("_2");
            timer += Time.deltaTime;
        }

        // Ensure exact final value
        score = target;
        frontFlipCoinsText.text = score.ToString();
        totalCoins += score;
        totalText.text = totalCoins.ToString();

        //----- total time completion coin animation

        duration = 1f;

        // Time bonus is 150 per star: 2 stars give 300. Level 5 with 3 back flips, 2 front flips
        // and 2 stars totals 12000 + 300 + 200 + 300 = 12800.
        target = star * 150;

        doubleCoinText[2].text = star.ToString();

        score = 0;
        start = score;
        lastTotalText = int.Parse(totalText.text);

        timer = 0;
        while (timer < duration)
        {
            float progress = timer / duration;

            // Interpolate toward target
            score = (int)Mathf.Lerp(start, target, progress);

            // Update the UI
            totalTimeCoinsText.text = score.ToString();
            totalText.text = (lastTotalText + score).ToString();

            yield return null;

            LevelCompletepanel.GetComponent<Animator>().SetTrigger("_3");
            timer += Time.deltaTime;
        }

        // Ensure exact final value
        score = target;
        totalTimeCoinsText.text = score.ToString();
        totalCoins += score;
        totalText.text = totalCoins.ToString();

        totalText.text = totalCoins.ToString();

        // Coins are credited only here, after all four counts finish; if the coroutine is stopped
        // earlier, nothing is saved.
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + totalCoins);

        CoinSound.Stop();

        yield return delay2;
        totalText.transform.parent.GetChild(0).gameObject.SetActive(true);

        yield return delay2;
        // Shows the doubled offer, e.g. 25600 for a 12800 total; the doubling itself happens in
        // CashDoublerPaanaal.
        doubleCoinText[0].text = (totalCoins*2).ToString();
        doubleCoinText[1].text = (totalCoins * 2).ToString();

        // From level 10 on, a player without Bike1 who holds at least 45000 coins after the credit
        // gets the purchase panel.
        if (MainMenu.CurrentLevel >= 10)
        {
            
            if (PlayerPrefs.GetInt("Bike1") != 1 && PlayerPrefs.GetInt("Coins") >= 45000)
            {
                MissOutCashDoubler();
                LevelCompletepanel.GetComponent<Animator>().SetTrigger("_2");
                ForceFullyPurchase.SetActive(true);
            }
            else
            {
                ForceFullyPurchase.SetActive(false);
            }
        }
        else
        {
            print("Allah");
        }
    }

    /// <summary>
    /// Sets the static flag so it survives the reload, then loads the previous scene in build
    /// order.
    /// </summary>
    public void ForceFullyPurchasedMenu()
    {
        isForceFullyPurchasing = true;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
    }

    /// <summary>
    /// Fires the panel's "_1" trigger and writes the per-level Star key when this run's star count
    /// is at least the stored value.
    /// </summary>
    public void MissOutCashDoubler()
    {
        LevelCompletepanel.transform.GetComponent<Animator>().SetTrigger("_1");
        if (star >= PlayerPrefs.GetInt("Star" + MainMenu.CurrentLevel))
        {
            PlayerPrefs.SetInt("Star" + MainMenu.CurrentLevel, PlayerPrefs.GetInt("Star") + star);
        }
    }

    /// <summary>
    /// Shows the failed panel once per failure; the guard also skips it after completion or when
    /// isFinished is set.
    /// </summary>
    public void levelFailed()
    {
        if (ASCSDKInterface.Instance.GetIntersFlag())
        {
            ASCSDKInterface.Instance.ShowInters();
        }
        if (!LevelCompletepanel.activeSelf && !LevelFailedPanel.activeSelf && !isFinished)
        {
            playerBike.GetComponent<Motorcycle_Controller>().audioSource.Stop();
            gamePlayeAudio.Stop();
            if (skipcount >= 2)
            {
                SkipLevelButton.SetActive(true);
            }
            LevelFailedPanel.SetActive(true);
            // Records once per level that it has been failed.
            if (PlayerPrefs.GetInt("level_fail" + MainMenu.CurrentLevel, 0) == 0)
            {
                PlayerPrefs.SetInt("level_fail" + MainMenu.CurrentLevel, 1);
            }
            FailedSound.Play();

        }

    }

    /// <summary>
    /// Shows a rewarded video; on success it takes the WatchVideo path, which respawns the bike at
    /// the last checkpoint.
    /// </summary>
    public void OnReviveClicked()
    {
        ASCSDKInterface.Instance.Init();
        ASCSDKInterface.Instance.ShowVideo();
        ASCSDKInterface.Instance.OnVideoCallBack = status =>
        {
            if (status == CallBackStatus.SUCCEED) //视频播放成功
            {
                Buttonsargs("WatchVideo");
            }
        };
    }

    /// <summary>
    /// Starts the CheckLevelForJungleFail path one second later.
    /// </summary>
    public void WaitForSeondsssFail()
    {
        Invoke("CheckLevelForJungleFail", 1f);
    }

    #region controlButtonMethod
    /// <summary>
    /// Raises the left button's onClick listeners from code.
    /// </summary>
    public void ClickButtonLeft()
    {
        leftButton.GetComponent<Button>().onClick.Invoke();
    }
    #endregion
    /// <summary>
    /// Fail handling with free revives: after a checkpoint, the first three failures open the
    /// failed panel without spending a chance; after that, the normal chance logic takes over.
    /// </summary>
    public void CheckLevelForJungleFail()
    {
        try
        {
            Motorcycle_Controller.instance.is_OverrideControls = false;
            if (!LevelCompletepanel.activeSelf && !LevelFailedPanel.activeSelf && !isFinished)
            {
                jungleFreeRevive += 1;

                if (lastPointPosition.x != 0)
                {
                    if (jungleFreeRevive <= 3)
                    {
                        LevelFailedPanel.SetActive(true);

                        // With a video available, panel child 5 is shown; otherwise child 0. Child
                        // 1 stays hidden in both cases.
                        if (ASCSDKInterface.Instance.GetVideoFlag())
                        {
                            LevelFailedPanel.transform.GetChild(0).gameObject.SetActive(false);
                            LevelFailedPanel.transform.GetChild(1).gameObject.SetActive(false);
                            LevelFailedPanel.transform.GetChild(5).gameObject.SetActive(true);
                        }
                        else
                        {
                            LevelFailedPanel.transform.GetChild(0).gameObject.SetActive(true);
                            LevelFailedPanel.transform.GetChild(1).gameObject.SetActive(false);
                            LevelFailedPanel.transform.GetChild(5).gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        if (ischance > 0)
                        {
                            if (ASCSDKInterface.Instance.GetVideoFlag())
                            {
                                LevelFailedPanel.transform.GetChild(0).gameObject.SetActive(false);
                                LevelFailedPanel.transform.GetChild(1).gameObject.SetActive(true);
                            }
                            else
                            {
                                LevelFailedPanel.transform.GetChild(0).gameObject.SetActive(true);
                                LevelFailedPanel.transform.GetChild(1).gameObject.SetActive(false);
                            }

                            watchVideoButton.SetActive(true);
                            // Takes both chances at once, and setting the counter to 4 keeps later
                            // failures out of the free-revive branch.
                            ischance = ischance - 2;
                            jungleFreeRevive = 4;

                            if (ischance == 0)
                            {
                                if (MainMenu.CurrentLevel < 20)
                                {
                                    SkipLevelRewardedButton.SetActive(true);
                                }
                            }


                            Invoke("levelFailed", 4f);
                        }
                        else
                        {
                            Faileddelay();
                            jungleFreeRevive = 0;
                        }
                    }
                }
                else
                {
                    // No checkpoint reached: there is nothing to revive at, so one chance is spent
                    // and the normal failure delay runs.
                    ischance--;
                    Faileddelay();
                }
            }
        }
        catch (System.Exception)
        {
        }
    }

    /// <summary>
    /// Main fail handler: it counts the failure and, after a checkpoint with chances left, shows
    /// the revive options and opens the failed panel 4 s later; otherwise it goes to Faileddelay.
    /// </summary>
    public void CheckLevelFail()
    {
        // Invoke timers do not run while timeScale is 0, so time is restored first for the delayed
        // levelFailed to fire.
        Time.timeScale = 1;
        isFail++;
        Motorcycle_Controller.instance.is_OverrideControls = false;
        if (lastPointPosition.x != 0)
        {
            if (ischance > 0)
            {
                if (ASCSDKInterface.Instance.GetVideoFlag())
                {
                    LevelFailedPanel.transform.GetChild(0).gameObject.SetActive(false);
                    LevelFailedPanel.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    LevelFailedPanel.transform.GetChild(0).gameObject.SetActive(true);
                    LevelFailedPanel.transform.GetChild(1).gameObject.SetActive(false);
                }

                // On these four levels, the first offer shows the video button and the second
                // offer, with ischance at 1, shows the skip button instead.
                if (MainMenu.CurrentLevel == 10 || MainMenu.CurrentLevel == 12 || MainMenu.CurrentLevel == 13 || MainMenu.CurrentLevel == 17)
                {
                    if (ischance == 1)
                    {
                        skipButton.SetActive(true);
                        watchVideoButton.SetActive(false);
                    }
                    else
                    {
                        skipButton.SetActive(false);
                        watchVideoButton.SetActive(true);
                    }
                }
                else
                {
                    watchVideoButton.SetActive(true);
                }

                ischance--;

                // Once the chances are used up, levels below 20 also offer the rewarded level
                // skip.
                if (ischance == 0)
                {
                    if (MainMenu.CurrentLevel < 20)
                    {
                        SkipLevelRewardedButton.SetActive(true);
                    }
                }


                Invoke("levelFailed", 4f);
            }
            else
            {
                Faileddelay();
            }
        }
        else
        {
            ischance--;
            Faileddelay();
        }
    }

    public void FBPage()
    {
        Application.OpenURL("");
    }

    /// <summary>
    /// Goes back to the previous scene in build order; the Home button invokes it after a short
    /// delay.
    /// </summary>
    void loadlevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
    }

    /// <summary>
    /// Single handler for UI buttons, picked by the name string passed from the button; unknown
    /// names do nothing.
    /// </summary>
    public void Buttonsargs(string btnName)
    {
        // Full restart: it clears every static run value (respawn, chances, timer, stars,
        // checkpoint) and reloads this scene.
        if (btnName == "Retry")
        {
            isRespawn = false;
            
            disableTutorial.is3rdLevelTut = true;
            hideGameObject.isTutorialTrigger = false;
            ischance = 2;
            jungleFreeRevive = 0;
            Physics.gravity = new Vector3(0, -10f, 0);
            isRewardPanelShown = false;
            star = 3;
            lastPointPosition = Vector3.zero;
            if (PlayerPrefs.GetInt("restart" + MainMenu.CurrentLevel, 0) == 0)
            {
                PlayerPrefs.SetInt("restart" + MainMenu.CurrentLevel, 1);
            }
            currentTimer = 0;
            completeeeComp.SetActive(false);
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            buttonsound.Play();
        }
        else if (btnName == "upgrade")
        {
            // Sets upgrade and then follows the Home path.
            upgrade = true;
            Buttonsargs("Home");
        }
        else if (btnName == "Home")
        {
            // Resets the static run state, shows the loading overlay, and loads the previous scene
            // 0.05 s later so the overlay can appear first.
            try
            {
                isFail = 0;

                disableTutorial.is3rdLevelTut = true;
                hideGameObject.isTutorialTrigger = false;
                skipcount = 0;
                isPause = 0;
                Time.timeScale = 1f;
                jungleFreeRevive = 0;
                ischance = 2;
                isRewardPanelShown = false;
                buttonsound.Play();
                isRemoveAdsOnce = false;
                lastPointPosition = Vector3.zero;
                playerBike.GetComponent<Motorcycle_Controller>().audioSource.Stop();
                currentTimer = 0f;
                loading.SetActive(true);
                completeeeComp.SetActive(false);
                Invoke("loadlevel", 0.05f);
            }
            catch (System.Exception)
            {
            }
        }
        else if (btnName == "Pause")
        {
            // Stops audio, hides the HUD, clears held inputs so the bike doesn't keep moving on
            // resume, then freezes time 0.1 s later through HaltGame.
            if (gamePlayeAudio != null)
            {
                gamePlayeAudio.Stop();
            }

            AudioListener.pause = true;
            HUDPanel.SetActive(false);


            isRightside = false;
            isleftside = false;
            isThrottleforward = false;
            isBrakebackward = false;

            if (LevelPausePanel != null)
            {
                LevelPausePanel.SetActive(true);
            }
            if (playerBike.GetComponent<Motorcycle_Controller>() != null)
            {
                playerBike.GetComponent<Motorcycle_Controller>().audioSource.Stop();
            }
            Invoke("HaltGame", 0.1f);
            Invoke("PauseDelay", 0.7f);
        }
        else if (btnName == "Resume")
        {
            // Restores time, music and engine sound when music is on, and sets the listener pause
            // from the sound setting; the HUD returns only if the bike has not crashed.
            try
            {
                Time.timeScale = 1f;

                if (MainMenu.musiconoff)
                {
                    try
                    {
                        if (gamePlayeAudio != null)
                        {
                            gamePlayeAudio.Play();
                        }

                        if (playerBike.GetComponent<Motorcycle_Controller>() != null)
                        {
                            playerBike.GetComponent<Motorcycle_Controller>().audioSource.Play();
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }

                if (MainMenu.soundonoff)
                {
                    try
                    {
                        AudioListener.pause = false;
                    }
                    catch (System.Exception)
                    {
                    }
                }
                else
                {
                    try
                    {
                        AudioListener.pause = true;
                    }
                    catch (System.Exception)
                    {
                    }
                }

                Time.timeScale = 1;
                if (!Motorcycle_Controller.crash)
                {
                    HUDPanel.SetActive(true);
                }

                LevelPausePanel.SetActive(false);

                buttonsound.Play();

            }
            catch (System.Exception)
            {
            }
        }
        else if (btnName == "adButton")
        {
            try
            {
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.carparking&referrer=utm_source=Bike");

                staticAdComp.SetActive(false);

                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
            }
            catch (System.Exception)
            {
            }
        }
        else if (btnName == "adClose")
        {
            try
            {
                staticAdComp.SetActive(false);

                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
            }
            catch (System.Exception)
            {
            }
        }

        else if (btnName == "Next")
        {
            try
            {
                ischance = 2;
                jungleFreeRevive = 0;
                skipcount = 0;
                buttonsound.Play();
                isRespawn = false;
                isRewardPanelShown = false;
                lastPointPosition = Vector3.zero;
                currentTimer = 0;
                isFail = 0;
                completeeeComp.SetActive(false);

                isRemoveAdsOnce = false;

                // Past level 29 the static ad panel is shown instead of advancing; otherwise
                // CurrentLevel goes up by one with loading2 shown. This branch itself loads no
                // scene.
                if (MainMenu.CurrentLevel > 29)
                {
                    staticAdComp.SetActive(true);
                    completeeeComp.SetActive(false);


                }
                else
                {
                    loading2.SetActive(true);
                    completeeeComp.SetActive(false);
                    MainMenu.CurrentLevel++;
                }

                lastPointPosition = Vector3.zero;
            }
            catch (System.Exception)
            {
            }
        }
        else if (btnName == "reward")
        {
            
        }
        else if (btnName == "WatchVideo")
        {
            // Revive: it takes off one star (never below 0), marks a respawn and reloads the
            // scene, so Start places the bike at lastPointPosition while the static timer keeps
            // counting.
            if (star > 0)
            {
                star--;
            }

            isRespawn = true;

            disableTutorial.is3rdLevelTut = true;
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
        else if (btnName == "control")
        {
            // Switches the saved control mode between 0 and 1 and has the bike reapply it.
            PlayerPrefs.SetInt("control", PlayerPrefs.GetInt("control") == 0 ? 1 : 0);
            playerBike.GetComponent<Motorcycle_Controller>().currentControl();
        }
        else if (btnName == "usecoins")
        {
            // Paid revive: with enough coins the price is deducted and the video-revive path runs;
            // otherwise the not-enough-coins message shows.
            if (PlayerPrefs.GetInt("Coins") >= CoinsToRevive)
            {
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - CoinsToRevive);
                Buttonsargs("WatchVideo");
                disableTutorial.is3rdLevelTut = true;
            }
            else
            {
                NotEnoughCoins.SetActive(true);
            }
        }
        else if (btnName == "SaveSnap")
        {
            // Closes the snapshot, saves the captured texture to disk, and opens the failed panel
            // 0.2 s later.
            Invoke("levelFailed", 0.2f);
            Invoke("FailLargeBanner", 0.2f);
            BorderImage.transform.parent.gameObject.GetComponent<Animator>().SetTrigger("close");
            Invoke("ShowFailAd", 0.55f);
            SavePhoto(tempPhototexture);
            
        }

        else if (btnName == "Allow")
        {
            // Same as SaveSnap but also hides the permission panel; Deny does the same without
            // saving the photo.
            AskPermissionPanel.SetActive(false);
            Invoke("levelFailed", 0.2f);
            Invoke("FailLargeBanner", 0.2f);
            BorderImage.transform.parent.gameObject.GetComponent<Animator>().SetTrigger("close");
            Invoke("ShowFailAd", 0.55f);
            SavePhoto(tempPhototexture);
        }
        else if (btnName == "Deny")
        {
            AskPermissionPanel.SetActive(false);
            Invoke("levelFailed", 0.2f);
            Invoke("FailLargeBanner", 0.2f);
            BorderImage.transform.parent.gameObject.GetComponent<Animator>().SetTrigger("close");
            Invoke("ShowFailAd", 0.55f);
        }

        else if (btnName == "CloseSnap")
        {
            // Closes the snapshot without saving, with shorter delays than the save path.
            Invoke("levelFailed", 0.1f);
            Invoke("FailLargeBanner", 0.1f);
            BorderImage.transform.parent.gameObject.GetComponent<Animator>().SetTrigger("close");
            Invoke("ShowFailAd", 0.5f);
        }
        else if (btnName == "Skip")
        {
            // Skip and CashDoubler only set flags here; the actual skip and doubling happen in
            // SkipPaanaal and CashDoublerPaanaal.
            skipAd = true;
        }
        else if (btnName == "Close")
        {
            LevelCompletepanel.GetComponent<Animator>().SetTrigger("_2");
        }
        else if (btnName == "CashDoubler")
        {
            try
            {
                doubleCashAd = true;
            }
            catch (System.Exception)
            {
            }
        }

    }
    /// <summary>
    /// Shows all three "not available" labels and hides them again after 2 s through
    /// NoVideoAvailbeHide.
    /// </summary>
    public void NoVideoAvailable()
    {
        notAvailableSkip.SetActive(true);
        notAvailableRevive.SetActive(true);
        notAvailableCoin2X.SetActive(true);
        claimedRewardText.SetActive(false);
        Invoke("NoVideoAvailbeHide", 2f);
    }
    public void NoVideoAvailbeHide()
    {
        notAvailableSkip.SetActive(false);
        notAvailableRevive.SetActive(false);
        notAvailableCoin2X.SetActive(false);
    }
    public GameObject claimedRewardText;
    /// <summary>
    /// Shows a rewarded video when one is loaded, otherwise flashes claimedRewardText for 0.5 s; a
    /// successful playback runs CashDoublerPaanaal.
    /// </summary>
    public void addDoubleCoins()
    {
        
        ASCSDKInterface.Instance.Init();
        if (ASCSDKInterface.Instance.GetVideoFlag()) //判断视频是否加载成功
        {
            ASCSDKInterface.Instance.ShowVideo(); //加载成功，展示视频
        }
        else
        {
            claimedRewardText.SetActive(true);
            Invoke("enablebtn", 0.5f);
        }
        //播放视频，会有视频播放结果的回调
        ASCSDKInterface.Instance.OnVideoCallBack = status =>
        {
            if (status == CallBackStatus.SUCCEED) //视频播放成功
            {
                CashDoublerPaanaal();
            }
        };
    }

    void enablebtn()
    {
        claimedRewardText.SetActive(false);
    }

    /// <summary>
    /// The total was already saved once by the coroutine, so adding the displayed total again
    /// doubles the reward. 12800 shown adds 12800 more and the label then reads 25600. Run it only
    /// after the count finishes, or the partial label value is used.
    /// </summary>
    public void CashDoublerPaanaal()
    {
        try
        {
            MissOutCashDoubler();

            doubleCashAd = false;

            int coins = System.Convert.ToInt32(totalText.text);

            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + coins);

            totalText.text = (coins * 2).ToString();

            cashDoubler.SetActive(false);

            cashDoublerEnablerObjects[0].SetActive(true);
            cashDoublerEnablerObjects[1].SetActive(true);
            cashDoublerEnablerObjects[2].SetActive(true);
        }
        catch (System.Exception)
        {
        }
    }

    /// <summary>
    /// Shows a rewarded video and, on success, skips the level through SkipPaanaal.
    /// </summary>
    public void skipbutton()
    {
        ASCSDKInterface.Instance.Init();
        ASCSDKInterface.Instance.ShowVideo();
        ASCSDKInterface.Instance.OnVideoCallBack = status =>
        {
            if (status == CallBackStatus.SUCCEED) //视频播放成功
            {
                SkipPaanaal();
            }
        };
    }

    /// <summary>
    /// Records the skip once per level, unlocks this level as if it were finished, then takes the
    /// Next path.
    /// </summary>
    public void SkipPaanaal()
    {
        try
        {
            if (PlayerPrefs.GetInt("level_skip" + MainMenu.CurrentLevel, 0) == 0)
            {
                PlayerPrefs.SetInt("level_skip" + MainMenu.CurrentLevel, 1);
            }

            if (MainMenu.CurrentLevel >= PlayerPrefs.GetInt("Levels"))
            {
                PlayerPrefs.SetInt("Levels", MainMenu.CurrentLevel);
            }
            Buttonsargs("Next");
            skipAd = false;
        }
        catch (System.Exception)
        {
        }
    }

    /// <summary>
    /// Turns on the three completion objects and the star effect controllers; any missing object is
    /// ignored by the catch.
    /// </summary>
    void removeAdsAfterSucess()
    {
        try
        {
            cashDoublerEnablerObjects[0].SetActive(true);
            cashDoublerEnablerObjects[1].SetActive(true);
            cashDoublerEnablerObjects[2].SetActive(true);
            cashDoublerEnablerObjects[2].transform.parent.GetComponent<starFxController>().enabled = true;
            LevelCompletepanel.transform.GetComponentInChildren<starFxController>().enabled = true;
        }
        catch (System.Exception)
        {
        }
    }
    public void DiscableControl()
    {
        HUDPanel.SetActive(false);
    }

    public void EnableControl()
    {
        HUDPanel.SetActive(true);
    }
    /// <summary>
    /// Hides the panel, brings back the HUD, removes the black overlay and restarts the star
    /// effect.
    /// </summary>
    public void CancelRemoveAdPanal()
    {
        try
        {
            removeAdPanalAfterSucess.SetActive(false);
            HUDPanel.SetActive(true);
            blackImage.SetActive(false);
            LevelCompletepanel.transform.GetComponentInChildren<starFxController>().enabled = true;

        }
        catch (System.Exception)
        {
        }
    }
    public void BuyRemoveAdPanal()
    {
    }
    /// <summary>
    /// Runs 0.1 s after Pause so the pause panel is shown before time freezes.
    /// </summary>
    void HaltGame()
    {
        isPause++;

        Time.timeScale = 0;
    }
    /// <summary>
    /// Enable shows only the fail banner; Disable hides both.
    /// </summary>
    public void GameBannerContainerEnable()
    {
        bannerContainerFail.SetActive(true);
    }
    public void GameBannerContainerDisable()
    {
        bannerContainerComp.SetActive(false);
        bannerContainerFail.SetActive(false);
    }
    /// <summary>
    /// Shows another random icon and hides the bike's exhaust after the complete panel opens.
    /// </summary>
    void Completedelay()
    {

        try
        {
            RandomGameIcon();


        }
        catch (System.Exception)
        {
        }
        Motorcycle_Controller.instance.OnFailAndCompleteHideExaust();
    }
    /// <summary>
    /// Runs 0.1 s after completion and cuts the camera's far clip plane to 25 units.
    /// </summary>
    void ShortenFarClip()
    {
        cam.farClipPlane = 25;
    }
    void CallCompleteAd()
    {
        try
        {
            if (MainMenu.CurrentLevel == 500)
            {
                removeAdsAfterSucess();
            }
        }
        catch (System.Exception)
        {
        }

    }

    /// <summary>
    /// The second recorded failure of a run takes the snapshot path (FailSnap 1 s later, if not
    /// finished); earlier failures open the failed panel 2 s later. Both raise skipcount.
    /// </summary>
    void Faileddelay()
    {
        if (isFail >= 2)
        {
            isFail = 0;
            if (!isFinished)
            {
                Invoke("FailSnap", 1);
            }


            skipcount += 1;

        }
        else
        {
            Invoke("levelFailed", 2f);
            skipcount = skipcount + 1;
            Invoke("FailLargeBanner", 1.5f);

        }
        Motorcycle_Controller.instance.OnFailAndCompleteHideExaust();
    }

    /// <summary>
    /// Hides the snapshot container if it is open; ShowSnap opens it.
    /// </summary>
    void FailLargeBanner()
    {
        if (BorderImage.transform.parent.parent.gameObject.activeSelf)
        {
            BorderImage.transform.parent.parent.gameObject.SetActive(false);
        }
    }

    #region Screenshot
    /// <summary>
    /// Builds a PNG path from persistentDataPath, a relative DCIM folder, the given size and the
    /// current time (yyyy-MM-dd_HH-mm-ss).
    /// </summary>
    public static string ScreenShotName(int width, int height)
    {
        return string.Format("{0}/../../../../DCIM/screen_{1}x{2}_{3}.png",
                 Application.persistentDataPath,
                 width, height,
                 System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"));
    }
    /// <summary>
    /// Takes a 1024×576 capture: it renders the camera into a temporary RenderTexture and copies
    /// the pixels into a Texture2D. It then shows the flash, opens the snapshot at 0.5 s and closes
    /// it at 2.5 s.
    /// </summary>
    void FailSnap()
    {
        try
        {
            cam.fieldOfView = 40f;

            RenderTexture activeRenderTexture = new RenderTexture(1024, 576, 24);
            cam.targetTexture = activeRenderTexture;

            Texture2D screenShot = new Texture2D(1024, 576, TextureFormat.RGB24, false);
            cam.Render();
            RenderTexture.active = activeRenderTexture;
            screenShot.ReadPixels(new Rect(0f, 0f, 1024, 576), 0, 0);
            // The camera and the active render target are reset before the RenderTexture is
            // destroyed, so later frames draw to the screen again.
            cam.targetTexture = null;
            RenderTexture.active = null;
            Destroy(activeRenderTexture);
            screenShot.Apply();
            RAWimageBG.GetComponent<RawImage>().texture = screenShot;
            tempPhototexture = screenShot;

            FlashSnap.SetActive(true);
            playerBike.GetComponent<Motorcycle_Controller>().audioSource.Stop();
            mainCamera.GetComponent<SmoothFollow>().enabled = false;
            Invoke("ShowSnap", 0.5f);
            Invoke("HideSnap", 2.5f);
        }
        catch (System.Exception)
        {
        }
    }
    /// <summary>
    /// Timed close of the snapshot: the failed panel opens 0.1 s later, along with the container
    /// hide and the close animation.
    /// </summary>
    void HideSnap()
    {
        Invoke("levelFailed", 0.1f);
        Invoke("FailLargeBanner", 0.1f);
        BorderImage.transform.parent.gameObject.GetComponent<Animator>().SetTrigger("close");
        Invoke("ShowFailAd", 0.5f);
    }

    /// <summary>
    /// Turns on the photo frame (child 2) and its container.
    /// </summary>
    void ShowSnap()
    {
        try
        {
            BorderImage.transform.parent.GetChild(2).gameObject.SetActive(true);
            BorderImage.transform.parent.parent.gameObject.SetActive(true);
        }
        catch (System.Exception)
        {
        }

    }
    /// <summary>
    /// Writes the texture as PNG to the ScreenShotName path; the size in the name is the fixed
    /// 1280×720 argument, and write errors are swallowed.
    /// </summary>
    public void SavePhoto(Texture2D screenShot)
    {
        try
        {
            byte[] bytes = screenShot.EncodeToPNG();
            string filename = ScreenShotName(1280, 720);
            System.IO.File.WriteAllBytes(filename, bytes);
        }
        catch (System.Exception)
        {
        }
    }
    #endregion

    /// <summary>
    /// Stores throttle state; a true value also starts the timer. On level 2, until the throttle
    /// tutorial is saved as done, true hides the overlay and resumes time, and false with the
    /// trigger flag set freezes time and shows the overlay.
    /// </summary>
    public void isThrottledefine(bool forward)
    {
        if (forward)
        {
            isCompleted = false;
        }
        isThrottleforward = forward;
        if (MainMenu.CurrentLevel == 2)
        {
            if (!disableTutorial.is3rdLevelTut && PlayerPrefs.GetInt("TutorialRace") != 1)
            {
                if (forward && !hideGameObject.isTutorialTrigger)//Throttle Released
                {
                    trainingLevelThreee.SetActive(false);
                    Time.timeScale = 1;
                    HideGameObjectAnimation.ins.isTutorialSecond = true;
                }
                else if (forward && hideGameObject.isTutorialTrigger) //Throttle released and button pressed
                {
                    trainingLevelThreee.SetActive(false);
                    Time.timeScale = 1;
                    HideGameObjectAnimation.ins.isTutorialSecond = true;
                }
                else if (!forward && hideGameObject.isTutorialTrigger) //Throttle pressed and button pressed
                {
                    trainingLevelThreee.SetActive(true);
                    Time.timeScale = 0;
                    HideGameObjectAnimation.ins.isTutorialSecond = true;
                }
            }
        }
    }
    /// <summary>
    /// Stores brake state and then returns unless CurrentLevel is 100. Only then does the brake
    /// tutorial freeze time when brake is false and resume it when true.
    /// </summary>
    public void isbrakedefine(bool brake)
    {
        isBrakebackward = brake;
        if (MainMenu.CurrentLevel != 100)
        {
            return;
        }
        if (BrakeTutorialEnable.isBrakeTutorialEnable)
        {
            if (brake)//Brake Released
            {
                brakeTrainingLevelSeven.SetActive(false);
                HideGameObjectAnimation.ins.isTutorialSecond = true;
                Time.timeScale = 1;
            }
            else if (!brake)//Brake pressed and button pressed
            {
                EnableBrakeTutorialControls();
                HideGameObjectAnimation.ins.isTutorialSecond = true;
                Time.timeScale = 0;
            }
        }
        else
        {
            Time.timeScale = 1;
        }
    }
	/// <summary>
	/// Stores left state; only on level 3 with the in-air tutorial active does it also drive the
	/// tutorial, freezing time on false and resuming on true.
	/// </summary>
	public void isLeftdefine(bool left)
    {
        isleftside = left;
        if (MainMenu.CurrentLevel != 3 || !TutorialInAirLevel3Enabled.isInAir)
        {
            return;
        }
        // Once the back-flip hint shows, the left step ends: the right-button step starts, isInAir
        // is cleared and time is frozen.
        if (!backFlip.activeSelf)
        {
            if (left)//LeftButton Released
            {
                inAirTrainingLevelFour.SetActive(false);
                HideGameObjectAnimation.ins.isTutorialSecond = true;
                Time.timeScale = 1;
            }
            else if (!left)//Left button pressed and button pressed
            {
                EnableInAirTutorial();
                HideGameObjectAnimation.ins.isTutorialSecond = true;
                Time.timeScale = 0;
            }
        }
        else
        {
            inAirTrainingLevelFour.SetActive(false);
            inAirTrainingRightButtonLevelFour.SetActive(true);
            isInAirRight = true;
            TutorialInAirLevel3Enabled.isInAir = false;
            EnableInAirRightButtonTutorial();
            Time.timeScale = 0;
        }
    }
    /// <summary>
    /// Stores right state; only on level 3 during the right-button step does it drive the tutorial.
    /// The front-flip hint ends the step and unlocks every control.
    /// </summary>
    public void isrightdefine(bool right)
    {
        isRightside = right;
        if (MainMenu.CurrentLevel != 3 || !isInAirRight)
        {
            return;
        }
        if (!frontFlip.activeSelf)
        {
            if (right)
            {
                inAirTrainingLevelFour.SetActive(false);
                inAirTrainingRightButtonLevelFour.SetActive(false);
                HideGameObjectAnimation.ins.isTutorialSecond = true;
                Time.timeScale = 1;
            }
            else if (!right)
            {
                EnableInAirRightButtonTutorial();//Disabling all except right tut
                HideGameObjectAnimation.ins.isTutorialSecond = true;
                Time.timeScale = 0;
            }
        }
        else
        {
                Time.timeScale = 1;
                isInAirRight = false;
                DisableInAirRightButtonTutorial();

        }
    }
    public void RemoveAds()
    {
    }
    /// <summary>
    /// Jumps only when the bike is on the ground, applying 8500 upward in ForceMode.Force for one
    /// physics step; errors are swallowed.
    /// </summary>
    public void jump()
    {
        try
        {
            if (playerBike.GetComponent<Motorcycle_Controller>().onGround)
            {
                playerBike.GetComponent<Motorcycle_Controller>().body.AddForce(Vector3.up * 8500, ForceMode.Force);
            }
        }
        catch (System.Exception)
        {
        }
    }

    /// <summary>
    /// Declining a revive resets the fail count and counts toward the skip offer; the second
    /// decline shows SkipLevelButton.
    /// </summary>
    public void cancel()
    {
        isFail = 0;
        skipcount += 1;
        LevelFailedPanel.transform.GetChild(0).gameObject.SetActive(true);
        if (skipcount >= 2)
        {
            SkipLevelButton.SetActive(true);
            Invoke("ShowFailAd", 0.25f);
        }
    }

    void ShowFailAd()
    {
    }


    /// <summary>
    /// Saves the chosen control mode, has the bike apply it, closes the control panel and unfreezes
    /// time.
    /// </summary>
    public void select_a_control(int control)
    {
        try
        {
            PlayerPrefs.SetInt("control", control);
            playerBike.GetComponent<Motorcycle_Controller>().currentControl();
            controlPanel.SetActive(false);
            Time.timeScale = 1;
        }
        catch (System.Exception)
        {
        }
    }

    /// <summary>
    /// Steps through four tutorial stages in order (accelerate, brake, left/right, jump) using
    /// static flags on Motorcycle_Controller. Called with true, it shows the next unfinished stage
    /// and freezes time; called with false, it marks that stage done and resumes. It returns early
    /// unless a tutorial is in progress.
    /// </summary>
    public void tutorialFunction(bool isTutorial = false)
    {
        if (!isTutorialInProgress)
        {
            return;
        }
        if (!isTutorial)
        {
            if (!Motorcycle_Controller.isAccelerateTurorial)
            {
                Motorcycle_Controller.isAccelerateTurorial = true;
            }
            else if (!Motorcycle_Controller.isBrakeTurorial)
            {
                Motorcycle_Controller.isBrakeTurorial = true;
                // Buttons taught in earlier stages had their raycasts turned off while a later
                // stage was shown; finishing the stage turns them back on.
                throttleButton.GetComponent<Image>().raycastTarget = true;
            }
            else if (!Motorcycle_Controller.isLeftRightTurorial)
            {
                Motorcycle_Controller.isLeftRightTurorial = true;
                throttleButton.GetComponent<Image>().raycastTarget = true;
                brakeButton.GetComponent<Image>().raycastTarget = true;
            }
            else if (!Motorcycle_Controller.isJumpTurorial)
            {
                Motorcycle_Controller.isJumpTurorial = true;
                throttleButton.GetComponent<Image>().raycastTarget = true;
                brakeButton.GetComponent<Image>().raycastTarget = true;
                leftRightButton.transform.GetChild(0).GetComponent<Image>().raycastTarget = true;
                leftRightButton.transform.GetChild(1).GetComponent<Image>().raycastTarget = true;
            }
            Time.timeScale = 1;
            tutorialScreen.SetActive(false);
            isTutorialInProgress = false;
        }

        else
        {
            tutorialScreen.SetActive(true);
            if (!Motorcycle_Controller.isAccelerateTurorial)
            {
                throttleButton.SetActive(true);
                tutorialScreen.transform.GetChild(1).GetComponent<Animator>().SetBool("throttle", true);
                tutorialScreen.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text = "Press Throttle";
            }
            else if (!Motorcycle_Controller.isBrakeTurorial)
            {
                brakeButton.SetActive(true);
                throttleButton.GetComponent<Image>().raycastTarget = false;
                tutorialScreen.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text = "Press Brake";
                tutorialScreen.transform.GetChild(1).GetComponent<Animator>().SetBool("brake", true);
            }
            else if (!Motorcycle_Controller.isLeftRightTurorial)
            {
                // Control mode 0 teaches the left/right buttons; any other mode shows the tilt
                // hint at child 2 instead of the animated child 1.
                if (PlayerPrefs.GetInt("control") == 0)
                {
                    tutorialScreen.transform.GetChild(1).GetComponent<Animator>().SetBool("tilt", true);
                    tutorialScreen.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text = "Press Left / Right to Balance";
                    leftRightButton.SetActive(true);
                    throttleButton.GetComponent<Image>().raycastTarget = false;
                    brakeButton.GetComponent<Image>().raycastTarget = false;
                }
                else
                {
                    tutorialScreen.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text = "Tilt to Balance";
                    tutorialScreen.transform.GetChild(1).gameObject.SetActive(false);
                    tutorialScreen.transform.GetChild(2).gameObject.SetActive(true);
                    throttleButton.GetComponent<Image>().raycastTarget = false;
                    brakeButton.GetComponent<Image>().raycastTarget = false;
                }
            }
            else if (!Motorcycle_Controller.isJumpTurorial)
            {
                tutorialScreen.transform.GetChild(1).gameObject.SetActive(true);
                tutorialScreen.transform.GetChild(2).gameObject.SetActive(false);
                jumpButton.SetActive(true);
                throttleButton.GetComponent<Image>().raycastTarget = false;
                brakeButton.GetComponent<Image>().raycastTarget = false;
                leftRightButton.transform.GetChild(0).GetComponent<Image>().raycastTarget = false;
                leftRightButton.transform.GetChild(1).GetComponent<Image>().raycastTarget = false;
                tutorialScreen.transform.GetChild(1).GetComponent<Animator>().SetBool("jump", true);
                tutorialScreen.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text = "Press Jump";

            }
            Time.timeScale = 0;
        }
    }
    /// <summary>
    /// Runs 0.5 s after focus returns: it restores music and sound from settings and keeps audio
    /// paused while a pause, failed or complete panel is open, unless the revive panel is shown.
    /// </summary>
    public void ReturnedFromFocused()
    {
        try
        {
            if (!MainMenu.musiconoff)
            {
                try
                {
                    gamePlayeAudio.Stop();
                }
                catch (System.Exception)
                {
                }

            }

            if (MainMenu.soundonoff)
            {
                AudioListener.pause = false;
            }
            else
            {
                AudioListener.pause = true;
            }

            if (LevelPausePanel.activeSelf || LevelFailedPanel.activeSelf || LevelCompletepanel.activeSelf)
            {
                if (!revivePanal.activeSelf)
                {
                    try
                    {
                        AudioListener.pause = true;
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            if (SettingManagment.ins.isFBSharing || SettingManagment.ins.isTwitterSharing)
            {
                SettingManagment.ins.FinalTwitterTimer();
            }
        }
        catch (System.Exception)
        {
        }
    }
    /// <summary>
    /// Losing focus pauses audio and freezes time; regaining focus after the first loss resumes
    /// time unless the pause panel is open, then restores audio through ReturnedFromFocused.
    /// </summary>
    public void OnApplicationFocus(bool focusStatus)
    {
        if (focusStatus)
        {
            try
            {
                if (!isFirstTime && !LevelPausePanel.activeSelf)
                {
                    Time.timeScale = 1;

                    Invoke("ReturnedFromFocused", 0.5f);
                }
            }
            catch (System.Exception)
            {
            }

        }
        else
        {
            isFirstTime = false;

            AudioListener.pause = true;

            if (SettingManagment.ins != null)
            {
                try
                {
                    if (SettingManagment.ins.isFBSharing || SettingManagment.ins.isTwitterSharing)
                    {
                        SettingManagment.ins.InitilizeTwitterTimer();
                    }

                    if (!LevelPausePanel.activeSelf)
                    {
                        Time.timeScale = 0;
                    }
                }
                catch (System.Exception)
                {
                }
                // When SettingManagment.ins exists, time is frozen even with the pause panel
                // closed, so the inner check does not change the result.
                Time.timeScale = 0;
            }
        }
    }
}
