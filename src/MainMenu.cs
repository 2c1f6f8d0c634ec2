/*
 * Runs the main menu scene. It switches between the menu, garage, level selection and settings
 * panels, lets the player browse bike models and buy them with coins kept in PlayerPrefs, and
 * hands rewarded videos and exit to ASCSDKInterface. Start does some setup at once and schedules
 * the rest through Invoke calls staggered between 2 and 4 seconds; it cancels some of them when
 * GameManager asks for the garage instead. UI buttons funnel into buttonsargs by name, and
 * back_operation closes whichever panel is on top. Static fields carry toggles, the chosen bike
 * and the chosen level across scene loads, while PlayerPrefs holds coins, ownership and progress
 * between runs.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Instance is set in Start, and the delayed calls and the buy branch reach this object through it.
/// </summary>
public class MainMenu : MonoBehaviour
{
    #region public_variables
    /// <summary>
    /// Shortest time the app must stay out of focus after a Follow or Like for FinalTwitterTimer to
    /// pay the 1000-coin reward. Start sets it again to the same 5 seconds.
    /// </summary>
    private TimeSpan minimumTimeAway = TimeSpan.FromSeconds(5);
    /// <summary>
    /// Static, so the toggles survive reloading this scene within a run. They are not written to
    /// PlayerPrefs here, so a fresh launch starts with both on.
    /// </summary>
    public static bool musiconoff = true, soundonoff = true;
    /// <summary>
    /// Start passes this to the second menu camera's animator as its isLaunch bool.
    /// </summary>
    public static bool isLaunch = true;
    public static MainMenu Instance;
    public GameObject mainmenuPanel, garragePanel, modeSelection, shopInAppPanel;
    public GameObject DealPanel, topbar, LevelSelectionPanel, levelSelectionjunglePanal;
    public GameObject LoadingPanel, SettingPanel, freePanel, PremiumPanel, QuitPanel, unlockAllLevelsPanal, weeklyRewardPanel;
    public GameObject mainmenuEnviornment, shopenviornment, unlockbutton1, unlockButton2;
    public GameObject soundTick, musicTick;
    /// <summary>
    /// LoadLevel sets this just before the next scene loads. Because it is static, it keeps its
    /// value across that load.
    /// </summary>
    public static int CurrentLevel;
    public static int CurrentBike = 0;
    /// <summary>
    /// When this is true at Start, the scene opens straight on level selection instead of the main
    /// menu.
    /// </summary>
    public static bool toLevelSelection = false;
    public GameObject soundbutton, musicButton;
    /// <summary>
    /// Index of the bike on show in the garage. It also indexes bikemodels, the children of
    /// imgdetail and the Bike&lt;n&gt; ownership keys, and the bike's price is bikeindex * 45000
    /// coins.
    /// </summary>
    public static int bikeindex;
    public int bikeNumberForAd = 0;
    public GameObject Ridebtn, Buybtn;
    /// <summary>
    /// Each model sits under its own parent object, and the code switches the parent on and off
    /// together with the model.
    /// </summary>
    public GameObject[] bikemodels;
    public GameObject[] enableSelectedController;
    public Text Totalcoinstxt1, Pricecoinstxt;
    public GameObject mainCamera, CameraPosmainmenu, camPosShop, CamPoslevelseletion, mainmenucam2nd, bikepos, animationcam;
    public static bool animationend = false;
    public int[] Coins;
     public static int currentLevelCoins;
     public GameObject imgdetail;
    public Text totalStar, totalStar1;
    public int tempstar;
    public AudioSource mainmenumusic, buttonsounds, CoinsSounds;
    public GameObject removeadsbtn, settingbtn;
    public GameObject unlockAllBikeButton;
    /// <summary>
    /// Position in level browsing; levelNext and levelPrev keep it between 0 and 24.
    /// </summary>
    private int level_index;
    public Transform MainMenuCamera;
    public GameObject levelsCamera;
    public GameObject[] Mainmenu_obj;
    public GameObject[] levelObjects;
    public GameObject[] lockButtons;
    public Animator blackAnim;
    public Sprite[] button_tilt;
    public Button Sharebutton;
    private string abc;
    public static bool weeklyReward = false;
    public string dir;
    public GameObject forceFullMenu;
    public GameObject ClaimTwitterReward, noTwitterReward;
    public Button[] youtubeButton, twitterButton, FacebookButton;
    public Text[] claimedTxt;
    public GameObject[] notAvailableRew;
    #endregion
    /// <summary>
    /// Stays true until focus is lost for the first time, so the focus gain at launch does not run
    /// ReturnedFromFocused.
    /// </summary>
    private bool isFirstTime = true;
    public Animator anim;
    /// <summary>
    /// startTime is taken when the app loses focus while a share is pending; endTime is taken when
    /// FinalTwitterTimer runs.
    /// </summary>
    public DateTime startTime;
    /// <summary>
    /// Follow and Like set these before opening their link. They tell the focus handlers that a
    /// share is pending and which reward to grant.
    /// </summary>
    public bool isTwitterSharing = false, isFacebookSharing = false;
    public DateTime endTime;
    /// <summary>
    /// Quality choice stored as 0, 1 or 2. GameQuality maps these to Unity quality levels 2, 3 and
    /// 5.
    /// </summary>
    public int qualityCount = 2;
    public GameObject[] qualityObjects;
    public Slider musicVolumeSlider, soundVolumeSlider;
    public Button taptoPlay;
    public GameObject crossPlateFormAds;
    /// <summary>
    /// Static, so the cross-promotion popup is scheduled at most once per run, even when the menu
    /// scene loads again.
    /// </summary>
    public static bool idDontComeAgain = false;
    public GameObject WatchAdCoins, NoadText, watchadCoins2, noadtext;
    /// <summary>
    /// Shows the cross-promotion panel with one of three variants. Random.Range with int arguments
    /// excludes its upper bound, so it returns 1, 2 or 3, and each value activates one child of the
    /// panel's first child.
    /// </summary>
    private void CrossAd()
    {
        crossPlateFormAds.SetActive(true);
        switch (UnityEngine.Random.Range(1, 4))
        {
            case 1:
                crossPlateFormAds.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
                break;
            case 2:
                crossPlateFormAds.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
                break;
            case 3:
                crossPlateFormAds.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(true);
                break;
        }
    }
    /// <summary>
    /// Opens the given link, then hides the cross-promotion panel.
    /// </summary>
    public void GameLinks(string link)
    {
        Application.OpenURL(link);
        CrossPlateAd();
    }
    /// <summary>
    /// Shows the second watch-ad coin button only while the SDK reports a video flag. Start and
    /// each play press call this.
    /// </summary>
    void EnableButon()
    {
        if(ASCSDKInterface.Instance.GetVideoFlag())
        {
            watchadCoins2.SetActive(true);
        }
        else
        {
            watchadCoins2.SetActive(false);
        }
    }
    public void CrossPlateAd()
    {
        crossPlateFormAds.SetActive(false);
    }
    /// <summary>
    /// Runs 3.2 s after Start unless a forced garage entry or an upgrade cancels it. It restores
    /// the claimed state of the social buttons from PlayerPrefs, resets popups and the audio ticks,
    /// and hides the level-unlock buttons according to progress. Everything sits in one try, so an
    /// exception at any step skips the rest of the setup without a message.
    /// </summary>
    public void UselessStartingInitilization()
    {
        try
        {
            PremiumPanel.SetActive(false);
            // Each social reward has two buttons, and a stored 1 disables both and shows CLAIMED.
            // claimedTxt index 0 is YouTube, 1 is Facebook and 2 is Twitter.
            if (PlayerPrefs.GetInt("YouTubeClicked", 0) == 0)
            {
                youtubeButton[0].interactable = true;
                youtubeButton[1].interactable = true;
            }
            else
            {
                youtubeButton[0].interactable = false;
                youtubeButton[1].interactable = false;
                claimedTxt[0].text = "CLAIMED";
            }
            if (PlayerPrefs.GetInt("TwitterClicked", 0) == 0)
            {
                twitterButton[0].interactable = true;
                twitterButton[1].interactable = true;
            }
            else
            {
                twitterButton[0].interactable = false;
                twitterButton[1].interactable = false;
                claimedTxt[2].text = "CLAIMED";
            }
            if (PlayerPrefs.GetInt("FacebookClicked", 0) == 0)
            {
                FacebookButton[0].interactable = true;
                FacebookButton[1].interactable = true;
            }
            else
            {
                FacebookButton[0].interactable = false;
                FacebookButton[1].interactable = false;
                claimedTxt[1].text = "CLAIMED";
            }
            isTwitterSharing = false;
            isFacebookSharing = false;
            ClaimTwitterReward.SetActive(false);
            noTwitterReward.SetActive(false);
            shopInAppPanel.SetActive(false);
            unlockAllLevelsPanal.SetActive(false);
            notAvailableRew[0].SetActive(false);
            notAvailableRew[1].SetActive(false);
            forceFullMenu.SetActive(false);
            tempstar = 0;
            // The sound branch below sets pause again, so soundonoff alone decides the final pause
            // state. musiconoff only controls the music tick and whether the menu music is paused.
            AudioListener.pause = (musiconoff) ? false : true;
            if (soundonoff)
            {
                AudioListener.pause = false;
                buttonsounds.Play();
                soundTick.SetActive(true);
            }
            else
            {
                AudioListener.pause = true;
                soundTick.SetActive(false);
            }
            if (musiconoff)
            {
                musicTick.SetActive(true);
            }
            else
            {
                musicTick.SetActive(false);
                mainmenumusic.Pause();
            }
            // tempstar was just set to zero, so both labels read 0/72.
            totalStar.text = (tempstar + "/" + 72).ToString();
            totalStar1.text = (tempstar + "/" + 72).ToString();
            SetText();
            shopenviornment.SetActive(false);
            #region BuyNoAds
            if (PlayerPrefs.GetInt("RemoveAds") == 1)
            {
                removeadsbtn.SetActive(false);
            }
            #endregion
            #region Levels_popups
            // Only exact matches act: Levels 20 hides the first unlock button, 29 hides both, and
            // any other value leaves them as they are.
            if (PlayerPrefs.GetInt("Levels") == 20)
            {
                unlockbutton1.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Levels") == 29)
            {

                unlockbutton1.SetActive(false);
                unlockButton2.SetActive(false);
            }
            #endregion
        }
        catch (Exception e)
        {

        }
    }
    /// <summary>
    /// Does the immediate setup, then schedules the rest: LevelInitilizer at 2 s, LevelLockUnlock
    /// at 2.2 s, InitilizeSoundsss at 2.5 s, OnStartChecking at 2.6 s, UselessStartingInitilization
    /// at 3.2 s, the cross ad at 3.5 s, and the weekly reward and mainmenubuttons at 4 s.
    /// </summary>
    private void Start()
    {
        SetText();
        EnableButon();

            // Invoke timers run on scaled time, and losing focus leaves timeScale at 0. Resetting
            // it to 1 here lets the Invoke calls scheduled below actually fire.
            Time.timeScale = 1;
            Invoke("UselessStartingInitilization", 3.2f);
            // An odd value of CrossPlateFormAd schedules the popup. The static flag stops it from
            // repeating when the scene reloads.
            if (PlayerPrefs.GetInt("CrossPlateFormAd") %2==1 && !idDontComeAgain)
        {
            idDontComeAgain = true;
            Invoke("CrossAd",3.5f);
        }
        // This must be set before the Invoke further down, which goes through MainMenu.Instance.
        Instance = this;
        minimumTimeAway = TimeSpan.FromSeconds(5);
        // The reward panel is scheduled only when the stored key is 0 or missing. The key is set
        // to 1 at once, so later runs skip the panel.
        if (PlayerPrefs.GetInt("weeklyReward", 0) == 0)
        {
            weeklyReward = false;
            Invoke("RewardButton", 4f);
            PlayerPrefs.SetInt("weeklyReward", 1);
        }
        else
        {
            weeklyReward = true;
        }
        if (isLaunch)
        {
            mainmenucam2nd.GetComponent<Animator>().SetBool("isLaunch", true);
        }
        else
        {
            mainmenucam2nd.GetComponent<Animator>().SetBool("isLaunch", false);
        }
        #region orginalCode

        GameManager.isRespawn = false;
        // Bike 0 is always marked owned, so the default bike stays usable.
        PlayerPrefs.SetInt("Bike0", 1);
        // A missing key gives 0. The saved bike's model, its parent and its detail image are then
        // shown.
        bikeindex = PlayerPrefs.GetInt("BikeModels");
        bikemodels[bikeindex].SetActive(true);
        bikemodels[bikeindex].transform.parent.gameObject.SetActive(true);
        imgdetail.transform.GetChild(bikeindex).gameObject.SetActive(true);
        bikeNumberForAd = 0;
        // With toLevelSelection set, the menu is hidden and level selection opens. The select
        // branch then stores the current bike and turns mainCamera off again.
        if (toLevelSelection)
        {
            mainmenuPanel.SetActive(false);
            LevelSelectionPanel.SetActive(true);
            mainmenuEnviornment.SetActive(false);
            mainCamera.SetActive(true);
            buttonsargs("select");
        }
        else
        {
            mainmenuEnviornment.SetActive(true);
        }

        MainMenu.Instance.Invoke("mainmenubuttons", 4f);

        #endregion
        try
        {
            // When GameManager flags a forced purchase and at least 9 levels are reached, the
            // scene opens in the garage. The delayed menu setup is cancelled, the view advances to
            // the next bike, the top bar animation speeds up and the forced-purchase panel
            // appears. Back then leads to LeaveForcedPurchase.
            if (GameManager.isForceFullyPurchasing && PlayerPrefs.GetInt("Levels") >= 9)
            {

                CancelInvoke("UselessStartingInitilization");
                mainmenuPanel.SetActive(false);
                garragePanel.SetActive(true);
                mainmenuEnviornment.SetActive(false);
                shopenviornment.SetActive(true);
                if (IsInvoking("mainmenubuttons"))
                {
                    CancelInvoke("mainmenubuttons");
                }
                mainCamera.SetActive(true);
                buttonsargs("Next");
                topbar.GetComponent<Animator>().speed = 5;
                forceFullMenu.SetActive(true);
            }
        }
        catch (Exception e)
        {

        }
        try
        {
            // An upgrade request opens the garage through Upgrade and cancels the delayed menu
            // setup. The flag is cleared first so the next load of this scene does not repeat it.
            if (GameManager.instance.upgrade)
            {
                GameManager.instance.upgrade = false;
                Upgrade();
                CancelInvoke("UselessStartingInitilization");
                CancelInvoke("mainmenubuttons");
                topbar.GetComponent<Animator>().speed = 5;
            }
        }
        catch (Exception e)
        {

        }
        Invoke("LevelInitilizer", 2f);
        Invoke("LevelLockUnlock", 2.2f);
        Invoke("OnStartChecking", 2.6f);
        Invoke("InitilizeSoundsss", 2.5f);

        #region Links


        #endregion
    }
    /// <summary>
    /// Defaults qualityLevel to 2 when the key is missing, then applies the stored choice. 0 sets
    /// Unity quality level 2, 1 sets 3 and 2 sets 5, and only the matching entry of the three
    /// qualityObjects stays active. Any other stored value changes nothing.
    /// </summary>
    private void OnStartChecking()
    {
        try
        {
            if (!PlayerPrefs.HasKey("qualityLevel"))
            {
                PlayerPrefs.SetInt("qualityLevel", 2);
            }
            else
            {
                PlayerPrefs.SetInt("qualityLevel", PlayerPrefs.GetInt("qualityLevel"));
            }
        }
        catch (Exception e)
        {
        }
        try
        {
            if (PlayerPrefs.GetInt("qualityLevel") == 0)
            {
                QualitySettings.SetQualityLevel(2, true);
                qualityObjects[0].SetActive(true);
                qualityObjects[1].SetActive(false);
                qualityObjects[2].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("qualityLevel") == 1)
            {
                QualitySettings.SetQualityLevel(3, true);
                qualityObjects[1].SetActive(true);
                qualityObjects[0].SetActive(false);
                qualityObjects[2].SetActive(false);

            }
            else if (PlayerPrefs.GetInt("qualityLevel") == 2)
            {
                QualitySettings.SetQualityLevel(5, true);
                qualityObjects[2].SetActive(true);
                qualityObjects[0].SetActive(false);
                qualityObjects[1].SetActive(false);
            }
        }
        catch (Exception e)
        {
        }
    }
    /// <summary>
    /// Hides the lock on every level reached so far: with Levels at 3 it hides lockButtons 0, 1 and
    /// 2. If Levels is larger than the array, the out-of-range exception ends the loop and is
    /// caught, and the earlier locks stay hidden.
    /// </summary>
    public void LevelLockUnlock()
    {
        try
        {
            print(PlayerPrefs.GetInt("Levels"));
            for (int s = 0; s <= PlayerPrefs.GetInt("Levels") - 1; s++)
            {
                if (lockButtons[s] != null)
                {
                    lockButtons[s].SetActive(false);
                }
            }

            print(PlayerPrefs.GetInt("Levels"));
        }
        catch (Exception e)
        {

        }
    }
    /// <summary>
    /// Bound to the music slider. It applies the slider value to the menu music and stores it at
    /// once.
    /// </summary>
    public void VolumeFunctionMusic()
    {
        try
        {
            mainmenumusic.volume = musicVolumeSlider.value;
            PlayerPrefs.SetFloat("setMusicVolume", musicVolumeSlider.value);
        }
        catch (Exception e)
        {
        }
    }
    /// <summary>
    /// Syncs both sliders with the stored volumes. GetFloat is given the slider's own value as its
    /// default, so a missing key, or a stored value equal to the slider, takes the first branch and
    /// saves the slider value. Otherwise the slider moves to the stored value: a stored 0.4 with
    /// the slider at 1 sets the slider to 0.4.
    /// </summary>
    public void InitilizeSoundsss()
    {
        try
        {
            if (PlayerPrefs.GetFloat("setSoundVolume", soundVolumeSlider.value) == soundVolumeSlider.value)
            {
                AudioListener.volume = soundVolumeSlider.value;
                PlayerPrefs.SetFloat("setSoundVolume", soundVolumeSlider.value);
            }
            else
            {
                soundVolumeSlider.value = PlayerPrefs.GetFloat("setSoundVolume");
                AudioListener.volume = soundVolumeSlider.value;
            }
        }
        catch (Exception e)
        {
        }
        try
        {
            if (PlayerPrefs.GetFloat("setMusicVolume", musicVolumeSlider.value) == musicVolumeSlider.value)
            {
                mainmenumusic.volume = musicVolumeSlider.value;
                PlayerPrefs.SetFloat("setMusicVolume", musicVolumeSlider.value);
            }
            else
            {
                musicVolumeSlider.value = PlayerPrefs.GetFloat("setMusicVolume");
                mainmenumusic.volume = musicVolumeSlider.value;
            }
        }
        catch (Exception e)
        {
        }
    }
    /// <summary>
    /// Bound to the sound slider. It sets the global listener volume, which scales every
    /// AudioSource, the music included.
    /// </summary>
    public void VolumeFunctionSound()
    {
        try
        {
            AudioListener.volume = soundVolumeSlider.value;
            PlayerPrefs.SetFloat("setSoundVolume", soundVolumeSlider.value);
        }
        catch (Exception e)
        {
        }
    }
    /// <summary>
    /// Shows one of four levelObjects according to progress. Levels up to 4 picks index 0, 5 to 9
    /// picks index 1, 10 to 14 picks index 2, and 15 to 30 picks index 3; for example, Levels 12
    /// leaves only levelObjects[2] active. Above 30 nothing changes, and each branch has its own
    /// try, so a missing entry stops only that branch.
    /// </summary>
    public void LevelInitilizer()
    {
        try
        {
            if (PlayerPrefs.GetInt("Levels") <= 4)
            {
                try
                {
                    levelObjects[0].SetActive(true);
                    levelObjects[1].SetActive(false);
                    levelObjects[2].SetActive(false);
                    levelObjects[3].SetActive(false);
                }
                catch (Exception e)
                {

                }

            }
            else if (PlayerPrefs.GetInt("Levels") > 4 && PlayerPrefs.GetInt("Levels") <= 9)
            {
                try
                {
                    levelObjects[0].SetActive(false);
                    levelObjects[1].SetActive(true);
                    levelObjects[2].SetActive(false);
                    levelObjects[3].SetActive(false);
                }
                catch (Exception e)
                {

                }
            }
            else if (PlayerPrefs.GetInt("Levels") > 9 && PlayerPrefs.GetInt("Levels") <= 14)
            {
                try
                {
                    levelObjects[0].SetActive(false);
                    levelObjects[1].SetActive(false);
                    levelObjects[2].SetActive(true);
                    levelObjects[3].SetActive(false);
                }
                catch (Exception e)
                {


                }
            }
            else if (PlayerPrefs.GetInt("Levels") > 14 && PlayerPrefs.GetInt("Levels") <= 30)
            {
                try
                {
                    levelObjects[0].SetActive(false);
                    levelObjects[1].SetActive(false);
                    levelObjects[2].SetActive(false);
                    levelObjects[3].SetActive(true);
                }
                catch (Exception e)
                {


                }
            }
        }
        catch (Exception e)
        {

        }
    }
    /// <summary>
    /// Start schedules this only on the first run. CloseDailyReward hides the panel.
    /// </summary>
    public void RewardButton()
    {
        weeklyRewardPanel.SetActive(true);
        try
        {
           
        }
        catch (System.Exception e)
        {
        }
    }
    /// <summary>
    /// Leaves the forced garage. It clears GameManager's static flag so a later load of this scene
    /// does not force the garage again, then restores the menu panel, the menu environment and the
    /// launch camera animation, and enables the menu animators now and again 1.5 s later.
    /// </summary>
    private void LeaveForcedPurchase()
    {
        GameManager.isForceFullyPurchasing = false;
        mainmenucam2nd.GetComponent<Animator>().SetBool("isLaunch", true);
        mainmenuPanel.SetActive(true);
        garragePanel.SetActive(false);
        mainmenuEnviornment.SetActive(true);
        shopenviornment.SetActive(false);

        mainmenuPanel.GetComponent<Animator>().enabled = true;
        anim.enabled = true;
        Invoke("EnableMenuAnimators", 1.5f);
        Invoke("EnableMenuAnimators", 1.5f);
    }
    /// <summary>
    /// Opens 0.8 s after entering the garage on the popup step of BikePanelUnlockAll. taptoPlay
    /// stays disabled until back_operation closes the popup.
    /// </summary>
    private void ShowBikePurchasePopUp()
    {
        shopInAppPanel.SetActive(true);
        taptoPlay.enabled = false;
    }
    private void ShowRideButton()
    {
        Ridebtn.SetActive(true);
    }
    private void EnableMenuAnimators()
    {
        mainmenuPanel.GetComponent<Animator>().enabled = true;
        anim.enabled = true;
    }
    /// <summary>
    /// Escape calls SDKExit whether or not the SDK reports exit support.
    /// </summary>
    private void Update()
    {

     if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (ASCSDKInterface.Instance.IsSupportExit())
            {
                ASCSDKInterface.Instance.SDKExit();
            }
            else
            {

                ASCSDKInterface.Instance.SDKExit();
            }
        }
    }
    /// <summary>
    /// Refreshes the coin label from PlayerPrefs; call it after every coin change.
    /// </summary>
    public void SetText()
    {
        Totalcoinstxt1.text = PlayerPrefs.GetInt("Coins").ToString();
        Debug.Log(PlayerPrefs.GetInt("Coins"));
    }

    #region MainMenu Funtions

    #region Mainmenu Buttons
    /// <summary>
    /// Shown 4 s after Start unless a forced purchase or an upgrade cancels it. It enables the menu
    /// panel and the animator on its parent.
    /// </summary>
    public void mainmenubuttons()
    {
        mainmenuPanel.SetActive(true);
        mainmenuPanel.transform.parent.gameObject.GetComponent<Animator>().enabled = true;
        try
        {
    }
        catch (Exception e)
        {

        }
    }
        #region Dissss bannere
        public void DissssBannnere()
    {
        try
        {

        }
        catch (Exception e)
        {

        }
    }
    #endregion
    #endregion
    #region Disable Sounds
    /// <summary>
    /// Stops the menu music and its looping. It is called when focus is lost.
    /// </summary>
    public void DisableSounds()
    {
        try
        {
            mainmenumusic.loop = false;
            mainmenumusic.Stop();
        }
        catch (Exception e)
        {

        }
    }
    #endregion
    #region Enable Sounds
    /// <summary>
    /// Restarts the menu music with looping. ReturnedFromFocused pauses it again if music is off.
    /// </summary>
    public void EnnableSounds()
    {
        try
        {
            mainmenumusic.loop = true;
            mainmenumusic.Play();
        }
        catch (Exception e)
        {

        }
    }
    #endregion
    #region Initilize Twitter Timer
    /// <summary>
    /// Records when the app left focus during a share. FinalTwitterTimer measures the time away
    /// from this point.
    /// </summary>
    public void InitilizeTwitterTimer()
    {
        try
        {
            startTime = DateTime.Now;
        }
        catch (Exception e)
        {

        }
    }
    #endregion
    #region Increase Quality
    /// <summary>
    /// Saves the quality choice at once but applies it 0.5 s later through GameQuality, which reads
    /// qualityCount. A value outside 0 to 2 is saved but applies no level.
    /// </summary>
    public void IncreaseQuality(int count)
    {
        try
        {
            qualityCount = count;
            PlayerPrefs.SetInt("qualityLevel", qualityCount);
            Invoke("GameQuality", 0.5f);
        }
        catch (Exception e)
        {

        }
    }
    #endregion
    #region Game Quality
    private void GameQuality()
    {
        try
        {
            if (qualityCount == 0)
            {
                QualitySettings.SetQualityLevel(2, true);
            }
            else if (qualityCount == 1)
            {
                QualitySettings.SetQualityLevel(3, true);
            }
            else if (qualityCount == 2)
            {
                QualitySettings.SetQualityLevel(5, true);
            }
        }
        catch (Exception e)
        {
        }
    }
    #endregion
    #region Final Twitter Timer

    /// <summary>
    /// Decides the share reward when focus returns. If the app was away at least minimumTimeAway,
    /// 1000 coins are added and the pending share is marked claimed, with Twitter checked first.
    /// Otherwise the no-reward popup shows the Facebook or Twitter message and both flags are
    /// cleared. Example: away for 3 s gives a span of 3 s, under 5, so no coins.
    /// </summary>
    public void FinalTwitterTimer()
    {
        endTime = DateTime.Now;
        // startTime is set only by InitilizeTwitterTimer when focus is lost, so the span covers
        // the whole time away.
        TimeSpan span = endTime - startTime;
        if (span >= minimumTimeAway)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 1000);
            SetText();
            ClaimTwitterReward.SetActive(true);
            if (isTwitterSharing)
            {
                PlayerPrefs.SetInt("TwitterClicked", 1);
                twitterButton[0].interactable = false;
                twitterButton[1].interactable = false;
                isTwitterSharing = false;
                claimedTxt[2].text = "CLAIMED";
            }
            else if (isFacebookSharing)
            {
                PlayerPrefs.SetInt("FacebookClicked", 1);
                FacebookButton[0].interactable = false;
                FacebookButton[1].interactable = false;
                isFacebookSharing = false;
                claimedTxt[1].text = "CLAIMED";
            }
        }
        else
        {
            noTwitterReward.SetActive(true);
            if (isFacebookSharing)
            {
                noTwitterReward.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
                noTwitterReward.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
            }
            else if (isTwitterSharing)
            {
                noTwitterReward.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
                noTwitterReward.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
            }
            isFacebookSharing = false;
            isTwitterSharing = false;
        }
    }
    #endregion

    private void QuitGame()
    {
        try
        {
            Application.Quit();
        }
        catch (Exception e)
        {

        }
    }
    #region Buttons Methods
    /// <summary>
    /// Single dispatcher for the menu buttons: each button passes a name. The string comparison is
    /// exact and case-sensitive, so rateus and RateUs are separate branches, and an unknown name
    /// does nothing.
    /// </summary>
    public void buttonsargs(string btnName)
    {


        #region play
        if (btnName == "play")
        {
            EnableButon();
            // BikePanelUnlockAll steps the garage entry. On the first press, 0 moves to 2 with no
            // popup. On the next entry, 2 moves to 1 and the bike purchase popup opens 0.8 s
            // later. From 1 on, the garage opens plainly. LevelSelectionBack also consumes state
            // 2.
            if (PlayerPrefs.GetInt("BikePanelUnlockAll") == 1)
            {
                try
                {
                    mainmenuPanel.SetActive(false);
                    garragePanel.SetActive(true);
                    mainmenuEnviornment.SetActive(false);
                    shopenviornment.SetActive(true);
                    shopInAppPanel.SetActive(false);
                    mainCamera.SetActive(true);
                    buttonsounds.Play();
                }
                catch (Exception e)
                {

                }
            }
            else if (PlayerPrefs.GetInt("BikePanelUnlockAll") == 0)
            {
                PlayerPrefs.SetInt("BikePanelUnlockAll", 2);
                try
                {
                    mainmenuPanel.SetActive(false);
                    garragePanel.SetActive(true);
                    mainmenuEnviornment.SetActive(false);
                    shopenviornment.SetActive(true);
                    shopInAppPanel.SetActive(false);
                    mainCamera.SetActive(true);
                    buttonsounds.Play();
                }
                catch (Exception e)
                {

                }
            }
            else if (PlayerPrefs.GetInt("BikePanelUnlockAll") == 2)
            {
                PlayerPrefs.SetInt("BikePanelUnlockAll", 1);
                mainmenuPanel.SetActive(false);
                garragePanel.SetActive(true);
                mainmenuEnviornment.SetActive(false);
                shopenviornment.SetActive(true);
                Invoke("ShowBikePurchasePopUp", 0.8f);
                mainCamera.SetActive(true);
                buttonsounds.Play();

            }

            // Once all four bikes are owned, the unlock-all button is hidden and any pending
            // purchase popup is cancelled.
            if (PlayerPrefs.GetInt("Bike0") == 1 && PlayerPrefs.GetInt("Bike1") == 1 && PlayerPrefs.GetInt("Bike2") == 1 && PlayerPrefs.GetInt("Bike3") == 1)
            {
                unlockAllBikeButton.SetActive(false);
                if (IsInvoking("ShowBikePurchasePopUp"))
                {
                    CancelInvoke("ShowBikePurchasePopUp");
                }
            }

            try
            {
               
            }
            catch (Exception e)
            {

            }



        }
        #endregion
        #region select
        else if (btnName == "select")
        {
            // Commits the bike on show as CurrentBike and saves it as BikeModels, then leaves the
            // garage view.
            CurrentBike = bikeindex; //To change bike
            shopenviornment.SetActive(false);
            garragePanel.SetActive(false);
            mainCamera.SetActive(false);
            PlayerPrefs.SetInt("BikeModels", bikeindex);

            if (IsInvoking("ShowBikePurchasePopUp"))
            {
                try
                {
                    CancelInvoke("ShowBikePurchasePopUp");
                    shopInAppPanel.SetActive(false);
                }
                catch (Exception e)
                {

                }
            }
            buttonsounds.Play();
            try
            {
              
            }
            catch (Exception e)
            {

            }
        }
        #endregion
        #region select1
        else if (btnName == "select1")
        {
            LevelSelectionPanel.SetActive(true);
            // Below level 19, unLockAllLevelCounter counts the first two visits, going from 0 to 1
            // to 2; once it reaches 2 it stays there.
            if (PlayerPrefs.GetInt("unLockAllLevelCounter") == 0 && PlayerPrefs.GetInt("Levels") < 19)
            {
                try
                {
                    PlayerPrefs.SetInt("unLockAllLevelCounter", 1);
                 
                }
                catch (Exception e) { }


            }
            else if (PlayerPrefs.GetInt("unLockAllLevelCounter") == 1 && PlayerPrefs.GetInt("Levels") < 19)
            {
                try
                {
                    PlayerPrefs.SetInt("unLockAllLevelCounter", 2);
                   
                }
                catch (Exception e)
                { }

            }
            shopenviornment.SetActive(false);
            garragePanel.SetActive(false);
            buttonsounds.Play();
            try
            {
              
            }
            catch (Exception e)
            {

            }
        }
        #endregion
        #region select2
        else if (btnName == "select2")
        {
            LevelSelectionPanel.SetActive(false);
            levelSelectionjunglePanal.SetActive(true);
            shopenviornment.SetActive(false);
            garragePanel.SetActive(false);
            // Detaches the main camera from its parent, so it no longer moves with that object.
            mainCamera.transform.SetParent(null);
            buttonsounds.Play();
            try
            {
                
            }
            catch (Exception e)
            {

            }
        }
        #endregion
        #region More
        else if (btnName == "more")
        {



            try
            {
                Application.OpenURL("https://store.example/apps/dev?id=sample-developer");
            }
            catch (Exception e)
            {

            }
            buttonsounds.Play();
        }
        #endregion
        #region Rate US
        else if (btnName == "rateus")
        {
            try
            {
                Application.OpenURL("https://store.example/apps/details?id=com.example.stuntgame");
            }
            catch (Exception e)
            {

            }
            buttonsounds.Play();
        }
        else if (btnName == "Quit")
        {
            // QuitAds runs 0.5 s after the quit panel opens.
            QuitPanel.SetActive(true);
            Invoke("QuitAds", 0.5f);

            buttonsounds.Play();

        }
        else if (btnName == "Yes")
        {
            try
            {
                try
                {
                    QuitGame();
                }
                catch (Exception e)
                {
                }

                // After Application.Quit, this also asks the current process to close its main
                // window.
                System.Diagnostics.Process.GetCurrentProcess().CloseMainWindow();
            }
            catch (Exception e)
            {

            }

        }
        else if (btnName == "No")
        {
            buttonsounds.Play();
            QuitPanel.SetActive(false);
            try
            {
                
            }
            catch (Exception e)
            {

            }
        }
        #endregion
        #region Sounds OnOff
        else if (btnName == "SoundOnOff")
        {
            // Turning sound off pauses the listener and sets its volume to 0. Turning it on
            // restores volume 1, not the slider value, and plays a click.
            soundonoff = !soundonoff;

            if (soundonoff)
            {
                AudioListener.pause = false;
                AudioListener.volume = 1;
                buttonsounds.Play();
                soundTick.SetActive(true);
            }
            else
            {
                AudioListener.pause = true;
                soundTick.SetActive(false);
                AudioListener.volume = 0;
            }
        }
        #endregion
        #region Music OnOff
        else if (btnName == "musicOnOff")
        {
            // Music toggles pause rather than stop, so it resumes where it left off.
            musiconoff = !musiconoff;
            if (musiconoff)
            {
                mainmenumusic.UnPause();
                buttonsounds.Play();
                musicTick.SetActive(true);
            }
            else
            {
                mainmenumusic.Pause();
                musicTick.SetActive(false);
            }
        }
        #endregion
        #region Controller Manual and Tilt
        else if (btnName == "control")//Manual Controller
        {
            // control ends up as 0 here, meaning manual; control1 stores 1 for tilt. The Setting
            // branch reads this value to highlight the matching option.
            PlayerPrefs.SetInt("control", PlayerPrefs.GetInt("control") == 0 ? 1 : 0);
            PlayerPrefs.SetInt("control", 0);
            enableSelectedController[1].SetActive(false);
            enableSelectedController[0].SetActive(true);
        }
        else if (btnName == "control1")//Tilt Controller
        {
            PlayerPrefs.SetInt("control", 1);
            enableSelectedController[0].SetActive(false);
            enableSelectedController[1].SetActive(true);
        }
        #endregion
        #region 
        else if (btnName == "Setting")
        {
            buttonsounds.Play();
            if (PlayerPrefs.GetInt("control") == 0)
            {
                enableSelectedController[0].SetActive(true);
                enableSelectedController[1].SetActive(false);
            }
            else
            {
                enableSelectedController[0].SetActive(false);
                enableSelectedController[1].SetActive(true);
            }
            SettingPanel.SetActive(true);
        }
        #endregion
        else if (btnName == "GarrageBack")
        {
            buttonsounds.Play();
            garragePanel.SetActive(false);
            mainmenuPanel.SetActive(true);
            anim.enabled = true;
            mainmenuEnviornment.SetActive(true);
            shopenviornment.SetActive(false);
            mainCamera.SetActive(false);
            try
            {
               
            }
            catch (Exception e)
            {

            }
        }
        else if (btnName == "Cashadd")
        {
            buttonsounds.Play();
            DealPanel.SetActive(true);
           
            try
            {
                
            }
            catch (Exception e)
            {

            }
        }
        else if (btnName == "LevelSelectionBack")
        {
            // If the popup step of BikePanelUnlockAll is pending (state 2), going back opens the
            // garage with the purchase popup. Otherwise the garage opens and unlockAllLevelsPanal
            // is hidden 0.5 s later.
            if (PlayerPrefs.GetInt("BikePanelUnlockAll") == 2)
            {
                PlayerPrefs.SetInt("BikePanelUnlockAll", 1);
                mainmenuPanel.SetActive(false);
                garragePanel.SetActive(true);
                mainmenuEnviornment.SetActive(false);
                shopenviornment.SetActive(true);
                Invoke("ShowBikePurchasePopUp", 0.8f);
                mainCamera.SetActive(true);
                buttonsounds.Play();
            }
            else
            {
                buttonsounds.Play();
                LevelSelectionPanel.SetActive(false);
                garragePanel.SetActive(true);
                shopenviornment.SetActive(true);
                mainCamera.SetActive(true);
                Invoke("Backpress", 0.5f);
            }
           
            try
            {
               
            }
            catch (Exception e)
            {

            }
        }
        else if(btnName=="SettingBack")
        {
            buttonsounds.Play();
            SettingPanel.SetActive(false);
        }
        else if (btnName == "Dealbackbtn")
        {
            buttonsounds.Play();
            DealPanel.SetActive(false);
           
        }
        else if (btnName == "link")//Like New Bikes
        {
            Application.OpenURL("https://store.example/apps/details?id=com.example.othergame");
        }
        else if (btnName == "Next")
        {
            // Children 1 and 2 of the garage panel stay non-interactable until shopButtons
            // re-enables them 2 s later.
            garragePanel.transform.GetChild(1).GetComponent<Button>().interactable = false;
            garragePanel.transform.GetChild(2).GetComponent<Button>().interactable = false;
            buttonsounds.Play();
            bikemodels[bikeindex].SetActive(false);
            bikemodels[bikeindex].transform.parent.gameObject.SetActive(false);
            bikeNumberForAd++;
            bikeindex++;
            // Wraps past the last model to 0: with 4 models, index 3 goes to 0.
            if (bikeindex >= bikemodels.Length)
            {
                bikeindex = 0;
            }
            bikemodels[bikeindex].transform.parent.gameObject.SetActive(true);
            bikemodels[bikeindex].SetActive(true);
            // The price is the index times 45000, so bike 0 costs 0 and bike 2 costs 90000.
            Pricecoinstxt.text = (bikeindex * 45000).ToString();
            if (PlayerPrefs.GetInt("Bike" + bikeindex) == 1)
            {
                Buybtn.SetActive(false);

                Ridebtn.SetActive(true);

            }
            else
            {
                Buybtn.SetActive(true);
                Ridebtn.SetActive(false);
            }
            // All detail images are hidden before the new one is shown, so exactly one stays
            // active.
            foreach (Transform element in imgdetail.transform)
            {
                element.gameObject.SetActive(false);
            }
            imgdetail.transform.GetChild(bikeindex).gameObject.SetActive(true);
            // Browsing onto an owned bike also saves it as BikeModels, so the next Start shows
            // that bike.
            if (PlayerPrefs.GetInt("Bike" + bikeindex) == 1)
            {
                PlayerPrefs.SetInt("BikeModels", bikeindex);
            }
            Invoke("shopButtons", 2f);
            if (bikeNumberForAd <= 0)
            {
                bikeNumberForAd = 0;
            }
        }
        else if (btnName == "Prev")
        {
            garragePanel.transform.GetChild(1).GetComponent<Button>().interactable = false;
            garragePanel.transform.GetChild(2).GetComponent<Button>().interactable = false;
            buttonsounds.Play();
            bikemodels[bikeindex].transform.parent.gameObject.SetActive(false);
            bikemodels[bikeindex].SetActive(false);
            bikeindex--;
            // Wraps below 0 to the last model.
            if (bikeindex < 0)
            {
                bikeindex = bikemodels.Length - 1;
            }
            bikemodels[bikeindex].transform.parent.gameObject.SetActive(true);
            bikemodels[bikeindex].SetActive(true);
            Pricecoinstxt.text = (bikeindex * 45000).ToString();
            if (PlayerPrefs.GetInt("Bike" + bikeindex) == 1)
            {
                Buybtn.SetActive(false);

                Ridebtn.SetActive(true);

            }
            else
            {
                Buybtn.SetActive(true);
                Ridebtn.SetActive(false);
            }
            foreach (Transform element in imgdetail.transform)
            {
                element.gameObject.SetActive(false);
            }
            imgdetail.transform.GetChild(bikeindex).gameObject.SetActive(true);
            if (PlayerPrefs.GetInt("Bike" + bikeindex) == 1)
            {
                PlayerPrefs.SetInt("BikeModels", bikeindex);
            }
            Invoke("shopButtons", 2f);
        }
        else if (btnName == "RateUs")
        {

            buttonsounds.Play();
            Application.OpenURL("https://store.example/apps/details?id=com.example.stuntgame");
        }
        else if (btnName == "levelNext")
        {
            buttonsounds.Play();
            // Keeps level_index within 0 to 24.
            if (level_index < 24)
            {
                level_index++;
            }
        }
        else if (btnName == "levelPrev")
        {

            buttonsounds.Play();
            if (level_index > 0)
            {
                level_index--;
            }
        }
        else if (btnName == "buy")
        {
            // Buys the bike on show when the coins cover its price. With 100000 coins and
            // bikeindex 2, the price of 90000 is paid, leaving 10000, and the bike becomes owned
            // and selected. When coins are short, the deal panel opens instead.
            if ((PlayerPrefs.GetInt("Coins") >= bikeindex * 45000))
            {
                PlayerPrefs.SetInt("Bike" + bikeindex, 1);
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - (bikeindex * 45000));
                Buybtn.SetActive(false);
                Ridebtn.SetActive(true);
                // The Ride button is shown at once and again 0.25 s later through ShowRideButton.
                Invoke("ShowRideButton", 0.25f);
                PlayerPrefs.SetInt("Bike", bikeindex);
                PlayerPrefs.SetInt("BikeModels", bikeindex);
               

                SetText();
                forceFullMenu.SetActive(false);
            }
            else
            {
                Instance.DealPanel.SetActive(true);
                try
                {

                }
                catch (Exception e)
                {

                }
            }
            Instance.buttonsounds.Play();
        }
    }
    #endregion

    #region Show Rvideo

    /// <summary>
    /// Initialises the SDK and shows a rewarded video if the flag reports one; otherwise it shows
    /// the no-ad text for 0.5 s. The callback is assigned with =, which replaces any earlier
    /// handler. A SUCCEED status adds 2000 coins and plays the coin animation.
    /// </summary>
    public void AdBtn()
    {
        ASCSDKInterface.Instance.Init();
        if (ASCSDKInterface.Instance.GetVideoFlag())
        {


            ASCSDKInterface.Instance.ShowVideo();           
        }
        else
        {
            noadtext.SetActive(true);
            Invoke("HideNoAdText", 0.5f);
        }
        ASCSDKInterface.Instance.OnVideoCallBack = delegate (CallBackStatus status)
        {
            if (status == CallBackStatus.SUCCEED)
            {
                AddCoins();
                CoinsAnima.LaunchCoinAnimation();


            }
            else
            {

            }

        };
    }
    private void HideNoAdText()
    {
        noadtext.SetActive(false);
    }
    public void saaaa()
    {
        CoinsAnima.LaunchCoinAnimation();
    }
    #region Add Coins

    /// <summary>
    /// Adds 2000 coins and refreshes the coin label through updateText.
    /// </summary>
    void AddCoins()
    {
        int videoRewardCoins = 2000;
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + videoRewardCoins);


        updateText();
    }

    void updateText()
    {
        int coins = PlayerPrefs.GetInt("Coins");

        Totalcoinstxt1.text = coins.ToString();


    }
    #endregion
    #endregion
    #region Privacy Policy
    public void Privacy()
    {
        try
        {
            Application.OpenURL("http://www.privacy.example/home/privacypolicy");
        }
        catch (Exception e)
        {


        }
    }
    #endregion
    #region Extraneous
    private void QuitAds()
    {
        try
        {
           
        }
        catch (Exception e)
        {
        }
    }
   
    private void Backpress()
    {
        unlockAllLevelsPanal.SetActive(false);
    }
    public void CloseDailyReward()
    {
        Invoke("CloseDailyRewardPanel", 0.25f);
    }
    private void CloseDailyRewardPanel()
    {
        weeklyRewardPanel.SetActive(false);
        try
        {
           
        }
        catch (Exception e)
        {

        }
    }
    #endregion
    #region Level_selection
    /// <summary>
    /// Stores the level in the static CurrentLevel, which keeps its value across the load, then
    /// loads the scene after this one in build order.
    /// </summary>
    public void LoadLevel(int levelNum)
    {
        try
        {
            CurrentLevel = levelNum;
            LoadingPanel.SetActive(true);
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
        catch (Exception e)
        {

        }
    }
    #endregion
    #region Remove Ads

    #region UnLock Modes
    #endregion
    public void removeAds()
    {
        try
        {
        }
        catch (Exception e)
        {

        }
    }
    public void unlockAllLevels()
    {
        try
        {
           
        }
        catch (Exception e)
        {

        }
    }
    public void unlockAllModes()
    {
        try
        {
          
        }
        catch (Exception e)
        {

        }
    }
    public void unlockAllBikes()
    {
        try
        {
            
        }
        catch (Exception e)
        {

        }
    }
    #endregion


    #region Deals
    #region 100% Coins
    public void deal1()
    {
        try
        {
            
        }
        catch (Exception e)
        {

        }
    }
    #endregion
    #region Special Deal
    public void SpecialDeal()
    {
        try
        {
           
        }
        catch (Exception e)
        {

        }
    }
    #endregion
    #region 35% Daal
    public void dea2()
    {
        try
        {
            
        }
        catch (Exception e)
        {

        }
    }
    #endregion
    #region 25% Daal
    public void dea3()
    {
        try
        {
           
        }
        catch (Exception e)
        {

        }
    }
    #endregion
    #region WatchVideo Reward
    public void WatchVideoReward()
    {
        try
        {
            
        }
        catch (Exception e)
        {

        }
    }
    #endregion
    #region Social
    public void share()
    {
        try
        {
            
        }
        catch (Exception e)
        {

        }
    }
    #endregion
    #region 5% Deal

    public void dea6()
    {
        try
        {
            
        }
        catch (Exception e)
        {

        }
    }
    #endregion
    #endregion
    #endregion
    #region shopButtons
    /// <summary>
    /// Re-enables children 1 and 2 of the garage panel after Next or Prev disabled them.
    /// </summary>
    void shopButtons()
    {

        garragePanel.transform.GetChild(1).GetComponent<Button>().interactable = true;
        garragePanel.transform.GetChild(2).GetComponent<Button>().interactable = true;
    }
    #endregion
    #region  NoVideoFunctionalities
    /// <summary>
    /// Shows all three not-available notices and hides them 2 s later.
    /// </summary>
    public void NoVideoAvailable()
    {
        try
        {
            notAvailableRew[0].SetActive(true);
            notAvailableRew[1].SetActive(true);
            notAvailableRew[2].SetActive(true);
            Invoke("NoVideoAvailbeHide", 2f);
        }
        catch (Exception e)
        {

        }
    }
    public void NoVideoAvailbeHide()
    {
        try
        {
            notAvailableRew[0].SetActive(false);
            notAvailableRew[1].SetActive(false);
            notAvailableRew[2].SetActive(false);
        }
        catch (Exception e)
        {

        }
    }
    #endregion
    #region Social Media Rewards
    private void ClaimYouTubeReward()
    {
        ClaimTwitterReward.SetActive(true);
    }
    /// <summary>
    /// Opens the channel link. Only the first time, it disables both buttons, marks them CLAIMED,
    /// stores the flag and adds 1000 coins, and the reward popup appears 0.4 s later. Unlike Follow
    /// and Like, it pays at once without timing the absence.
    /// </summary>
    public void subsribe()
    {
        try
        {
            Application.OpenURL("https://video.example/channel/sample-channel");
            if (PlayerPrefs.GetInt("YouTubeClicked") == 0)
            {
                youtubeButton[0].interactable = false;
                youtubeButton[1].interactable = false;
                claimedTxt[0].text = "CLAIMED";
                PlayerPrefs.SetInt("YouTubeClicked", 1);
                Invoke("ClaimYouTubeReward", 0.4f);
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 1000);
            }
            SetText();
        }
        catch (Exception e)
        {

        }
    }
    /// <summary>
    /// Only marks a share as pending and opens the link. FinalTwitterTimer decides the reward when
    /// focus returns.
    /// </summary>
    public void Follow()
    {
        try
        {
            isTwitterSharing = true;
            Application.OpenURL("https://social.example/sample-profile");
        }
        catch (Exception e)
        {

        }
    }
    public void Like()
    {
        try
        {
            isFacebookSharing = true;
            Application.OpenURL("https://community.example/sample-page/");
        }
        catch (Exception e)
        {

        }
    }
    #endregion
    #region upgrade
    /// <summary>
    /// Switches straight to the garage panel and the shop environment. Start calls this when
    /// GameManager requests an upgrade.
    /// </summary>
    public void Upgrade()
    {
        try
        {
            mainmenuPanel.SetActive(false);
            mainmenuEnviornment.SetActive(false);
            shopenviornment.SetActive(true);
            garragePanel.SetActive(true);
        }
        catch (Exception e)
        {

        }
    }
    #endregion
    /// <summary>
    /// Runs 0.5 s after focus returns. It re-applies pause from soundonoff, restarts the music and
    /// pauses it again if music is off, then settles any pending share reward.
    /// </summary>
    public void ReturnedFromFocused()
    {
        try
        {
            AudioListener.pause = (musiconoff) ? false : true;
            if (soundonoff)
            {
                AudioListener.pause = false;
            }
            else
            {
                AudioListener.pause = true;
            }
            EnnableSounds();
            if (!musiconoff) mainmenumusic.Pause();
            if (isTwitterSharing || isFacebookSharing)
            {
                FinalTwitterTimer();
            }
        }
        catch (Exception e)
        {
        }
    }
    /// <summary>
    /// Losing focus freezes the game with timeScale 0, stops the music and starts the share timer
    /// if a share is pending. Gaining focus after that first loss sets timeScale back to 1 before
    /// scheduling ReturnedFromFocused, because an Invoke does not advance while timeScale is 0.
    /// </summary>
    public void OnApplicationFocus(bool focusStatus)
    {
        if (focusStatus)
        {
            if (!isFirstTime)
            {
                Time.timeScale = 1;
                Invoke("ReturnedFromFocused", 0.5f);
            }
        }
        else
        {
            try
            {
                isFirstTime = false;
                DisableSounds();
                if (isTwitterSharing || isFacebookSharing)
                {
                    InitilizeTwitterTimer();
                }
            }
            catch (Exception e)
            {
            }
            try
            {
            }
            catch (Exception e)
            {
            }
            Time.timeScale = 0;
        }
    }
    #region exit
    /// <summary>
    /// Exits through the SDK only when it reports exit support; otherwise nothing happens.
    /// </summary>
    public void Exit()
    {
        if (ASCSDKInterface.Instance.IsSupportExit())
        {
            ASCSDKInterface.Instance.SDKExit();
        }
        else
        {
        }
    }
    #endregion
    #region back_operation
    /// <summary>
    /// Closes the top layer on Back, and does nothing while the forced-purchase panel shows. It
    /// checks the deal, quit and settings panels first. Inside the main menu it closes the reward
    /// popups, then the free or premium panel, and otherwise opens the quit prompt. Level selection
    /// goes back to mode selection, and mode selection goes back to the garage.
    /// </summary>
    public void back_operation()
    {
        if (forceFullMenu.activeSelf)
        {
            return;
        }
        #region Dealpanel
        if (DealPanel.activeSelf)
        {
            DealPanel.SetActive(false);
        }
        #endregion
        #region QuitPanel
        else if (QuitPanel.activeSelf)
        {
            QuitPanel.SetActive(false);
            try
            {
                
            }
            catch (Exception e)
            {

            }
        }
        #endregion
        #region Extraneous
        else if (SettingPanel.activeSelf && DealPanel.activeSelf && mainmenuPanel.activeSelf)
        {
            DealPanel.SetActive(false);
            SettingPanel.SetActive(true);
        }
        else if (SettingPanel.activeSelf && !DealPanel.activeSelf)
        {
            SettingPanel.SetActive(false);
        }
        #endregion
        #region Third_level_panels
        else if (DealPanel.activeSelf)
        {
            DealPanel.SetActive(false);
        }
        #endregion
        #region Second_level_panels
        #region MainMenuPanel
        else if (mainmenuPanel.activeSelf)
        {
            if (freePanel.activeSelf)
            {
                if(ClaimTwitterReward.activeSelf)
                {
                    ClaimTwitterReward.SetActive(false);
                }
                else if(noTwitterReward.activeSelf)
                {
                    noTwitterReward.SetActive(false);
                }
                else
                {
                    freePanel.SetActive(false);
                }
                
            }
            else if (PremiumPanel.activeSelf)
            {
                PremiumPanel.SetActive(false);
            }
         
            else
            {
                QuitPanel.SetActive(true);
               
                Invoke("QuitAds", 0.5f);
            }
        }
        #endregion
        #region Garragepanel
        else if (garragePanel.activeSelf)
        {
            // Closing the purchase popup re-enables taptoPlay and returns, so the garage stays
            // open.
            if (shopInAppPanel.activeSelf)
            {
                shopInAppPanel.SetActive(false);
                taptoPlay.enabled = true;
                return;
            }

            #region ForceFullPurchase
            if (GameManager.isForceFullyPurchasing)
            {
                LeaveForcedPurchase();
            }
            #endregion
            else if (!shopInAppPanel.activeSelf && !GameManager.isForceFullyPurchasing)
            {
                mainCamera.SetActive(false);
                garragePanel.SetActive(false);
                shopenviornment.SetActive(false);
                mainmenuPanel.SetActive(true);
                mainmenuEnviornment.SetActive(true);
            }
            // A popup still scheduled would reopen after leaving the garage, so it is cancelled
            // and hidden.
            if (IsInvoking("ShowBikePurchasePopUp"))
            {
                try
                {
                    CancelInvoke("ShowBikePurchasePopUp");
                    shopInAppPanel.SetActive(false);
                }
                catch (Exception e)
                {

                }
            }
        }
        #endregion
        #region LevelSelectionPanel
        else if (LevelSelectionPanel.activeSelf)
        {
            // An open unlock-all-levels panel is closed on its own first, and level selection
            // stays open.
            if (unlockAllLevelsPanal.activeSelf)
            {
                unlockAllLevelsPanal.SetActive(false);
                return;
            }
            LevelSelectionPanel.SetActive(false);
            modeSelection.SetActive(true);
            
            garragePanel.SetActive(false);
            shopenviornment.SetActive(false);
            try
            {
                
            }
            catch (Exception e)
            {

            }
        }
        #endregion
        #region ModeSelectionPanel
        else if (modeSelection.activeSelf)
        {
            modeSelection.SetActive(false);
            LevelSelectionPanel.SetActive(false);
            garragePanel.SetActive(true);
            mainCamera.SetActive(true);
            shopenviornment.SetActive(true);
            try
            {
                
            }
            catch (Exception e)
            {

            }
        }
        #endregion
        #endregion
    }
    #endregion
}
