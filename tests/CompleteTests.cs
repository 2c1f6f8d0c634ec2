/*
 * Finishes, fails and pauses levels, then checks what the game manager saves to preferences and
 * shows on its panels. This covers coin totals, stars, the unlocked level, rate-us and
 * force-purchase prompts, rewarded videos for double coins and level skip, the pause and level
 * buttons, camera pictures, the saved fail snapshot and the in-game settings. Tests reach the
 * finish or crash through GameTest helpers, then run simulated seconds so delayed panel logic can
 * fire. Rewarded videos are driven by setting VideoLoaded and calling EndVideo, with true for a
 * watched video and false for a skipped one.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CompleteTests : GameTest
{
    /// <summary>
    /// Six simulated seconds after the finish is long enough for the coin and star totals to be
    /// saved, as the first test checks.
    /// </summary>
    static GameManager Finish(int level)
    {
        var gm = StartLevel(level);
        ReachFinish();
        Run(6f);
        return gm;
    }

    [Fact]
    public void finishing_counts_coins_flips_and_stars()
    {
        var gm = StartLevel(4);
        gm.front_flips = 2;
        gm.back_flips = 1;
        ReachFinish();
        Assert.True(BodyTrigger.finish && gm.isFinished);
        Assert.True(gm.LevelCompletepanel.activeSelf);
        // The unlocked level is saved at the moment of the finish, before the six seconds run.
        Assert.Equal(4, PlayerPrefs.GetInt("Levels"));
        Run(6f);
        // Expected coins for level 4 with three flips and three stars: 4 × 2400 + 3 × 100 + 3 ×
        // 150 = 9600 + 300 + 450 = 10350. The same pattern gives 2400 + 2 × 150 = 2700 for level 1
        // with two stars and no flips.
        int total = 4 * 2400 + 3 * 100 + 3 * 150;
        Assert.Equal(total, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(total.ToString(), gm.totalText.text);
        Assert.Equal("3", gm.starText.text);
        Assert.Equal(3, PlayerPrefs.GetInt("Star4"));
        Assert.Equal((total * 2).ToString(), gm.doubleCoinText[0].text);
        Assert.False(gm.ForceFullyPurchase.activeSelf);

        // Reaching the finish a second time and then crashing must neither open the fail panel nor
        // add coins again.
        ReachFinish();
        Crash();
        Run(5f);
        Assert.False(gm.LevelFailedPanel.activeSelf);
        Assert.Equal(total, PlayerPrefs.GetInt("Coins"));

        gm.CancelRemoveAdPanal();
        var stars = gm.LevelCompletepanel.GetComponentInChildren<starFxController>().stars;
        Assert.Equal(3, stars.Count(s => s.activeSelf));
    }

    [Fact]
    public void Star_rules_follow_the_time_taken()
    {
        var gm = StartLevel(1);
        gm.isThrottledefine(true);
        // Steps of 0.25 s hold the ride near 37 s. That time earns two stars, a bar fill of 0.67
        // and a needed-time text ending in 00:35.
        EngineHost.Run(37f, 0.25f);
        ReachFinish();
        Run(6f);
        Assert.Equal(2, GameManager.star);
        Assert.Equal(0.67f, gm.slideBar.fillAmount);
        Assert.EndsWith("00:35", gm.starTextNeededText.text);
        Assert.Equal(2400 + 2 * 150, PlayerPrefs.GetInt("Coins"));

        // The retry takes 45 s and earns one star, but the saved Star1 stays at 2, so the better
        // earlier result is kept.
        gm = Retry(gm);
        gm.isThrottledefine(true);
        EngineHost.Run(45f, 0.25f);
        ReachFinish();
        Run(6f);
        Assert.Equal(1, GameManager.star);
        Assert.EndsWith("00:41", gm.starTextNeededText.text);
        Assert.Equal(2, PlayerPrefs.GetInt("Star1"));
        gm.CancelRemoveAdPanal();
        Assert.Single(gm.LevelCompletepanel.GetComponentInChildren<starFxController>().stars, s => s.activeSelf);
    }

    [Fact]
    public void Complete_rules_rate_us_choices_and_the_force_purchase_prompt()
    {
        var gm = StartLevel(2);
        // The rate-us panel is opened by hand. Rating closes it, saves RateusDone as 1 and opens
        // exactly one address, and the complete panel follows within 0.2 s.
        gm.rateUsPanelShow.SetActive(true);
        gm.RateUsFunction();
        Assert.False(gm.rateUsPanelShow.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("RateusDone"));
        Assert.Single(Application.OpenedUrls);
        Run(0.2f);
        Assert.True(gm.LevelCompletepanel.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("Levels"));

        gm = StartLevel(3);
        // Choosing later leaves RateusDone at 0, while the email choice sets it to 1.
        gm.RateUsLaterFunction();
        Assert.Equal(0, PlayerPrefs.GetInt("RateusDone"));
        gm.YesEmailFunction();
        Assert.Equal(1, PlayerPrefs.GetInt("RateusDone"));

        // A player with 40000 coins who finishes level 10 gets the force-purchase prompt.
        // Accepting it leads to the main menu with the garage and force-full panels open.
        PlayerPrefs.SetInt("Coins", 40000);
        gm = Finish(10);
        Assert.True(gm.ForceFullyPurchase.activeSelf);
        gm.ForceFullyPurchasedMenu();
        Run(0.5f);
        Assert.Equal("MainMenu", SceneName);
        Assert.True(MainMenu.Instance.garragePanel.activeSelf);
        Assert.True(MainMenu.Instance.forceFullMenu.activeSelf);
        // This passes only when the saved BikeModels value is 0.
        Assert.Equal(1, PlayerPrefs.GetInt("BikeModels") == 0 ? 1 : 0);

        PlayerPrefs.SetInt("Bike1", 1);
        // The same player finishing level 11 with Bike1 set to 1 gets no prompt.
        gm = Finish(11);
        Assert.False(gm.ForceFullyPurchase.activeSelf);
    }

    [Fact]
    public void double_coins_and_skip_with_a_watched_video()
    {
        var gm = Finish(1);
        int coins = PlayerPrefs.GetInt("Coins");
        // With no video loaded, the double-coin press only shows the claimed-reward text, which
        // hides again within 0.6 s.
        gm.addDoubleCoins();
        Assert.True(gm.claimedRewardText.activeSelf);
        Run(0.6f);
        Assert.False(gm.claimedRewardText.activeSelf);

        // With VideoLoaded set, the same press starts a video. EndVideo(true) then doubles both
        // the saved coins and the shown total and turns on every cash-doubler object.
        ASCSDKInterface.Instance.VideoLoaded = true;
        gm.addDoubleCoins();
        Assert.True(ASCSDKInterface.Instance.VideoShowing);
        ASCSDKInterface.Instance.EndVideo(true);
        Assert.Equal(2 * coins, PlayerPrefs.GetInt("Coins"));
        Assert.Equal((2 * coins).ToString(), gm.totalText.text);
        Assert.True(gm.cashDoublerEnablerObjects.All(o => o.activeSelf));

        gm = StartLevel(6);
        // A skipped video, EndVideo(false), leaves the current level at 6. A watched one saves
        // level_skip6 and Levels, moves to level 7 and shows the loading panel.
        gm.skipbutton();
        ASCSDKInterface.Instance.EndVideo(false);
        Assert.Equal(6, MainMenu.CurrentLevel);
        gm.skipbutton();
        ASCSDKInterface.Instance.EndVideo(true);
        Assert.Equal(1, PlayerPrefs.GetInt("level_skip6"));
        Assert.Equal(6, PlayerPrefs.GetInt("Levels"));
        Assert.Equal(7, MainMenu.CurrentLevel);
        Assert.True(gm.loading2.activeSelf);
    }

    [Fact]
    public void pause_and_the_level_buttons()
    {
        var gm = StartLevel(5);
        Assert.True(gm.gamePlayeAudio.isPlaying);
        // Pausing hides the HUD and pauses audio at once. The time scale reaches 0 only after a
        // short run, and by then an error mentioning PauseDelay is expected in EngineHost.Errors.
        gm.Buttonsargs("Pause");
        Assert.True(gm.LevelPausePanel.activeSelf && !gm.HUDPanel.activeSelf && AudioListener.pause && !gm.gamePlayeAudio.isPlaying);
        Run(0.2f);
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains(EngineHost.Errors, e => e.Contains("PauseDelay"));
        gm.Buttonsargs("Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(gm.HUDPanel.activeSelf && !gm.LevelPausePanel.activeSelf);

        // Skip and CashDoubler only set the two ad flags here, and Close sends the complete
        // panel's animator the _2 trigger.
        gm.Buttonsargs("Skip");
        gm.Buttonsargs("CashDoubler");
        gm.Buttonsargs("Close");
        Assert.True(gm.skipAd && gm.doubleCashAd);
        Assert.Contains("_2", gm.LevelCompletepanel.GetComponent<Animator>().Triggers);

        // Deny closes the permission panel, and the fail panel opens within 0.3 s. CloseSnap
        // reopens the fail panel within 0.2 s after it was hidden by hand.
        gm.AskPermissionPanel.SetActive(true);
        gm.Buttonsargs("Deny");
        Assert.False(gm.AskPermissionPanel.activeSelf);
        Run(0.3f);
        Assert.True(gm.LevelFailedPanel.activeSelf);
        gm.LevelFailedPanel.SetActive(false);
        gm.Buttonsargs("CloseSnap");
        Run(0.2f);
        Assert.True(gm.LevelFailedPanel.activeSelf);

        // Retrying level 5 counts one restart in restart5 and yields a new game manager.
        var retried = Retry(gm);
        Assert.Equal(1, PlayerPrefs.GetInt("restart5"));
        Assert.NotSame(gm, retried);

        gm = retried;
        gm.Buttonsargs("upgrade");
        Assert.True(gm.loading.activeSelf);
        Run(0.2f);
        Assert.Equal("MainMenu", SceneName);
        Assert.True(MainMenu.Instance.garragePanel.activeSelf);

        // CurrentLevel is 30 before loading, so Next shows the static ad instead of advancing. The
        // ad button opens one address and returns to the main menu after a frame, and adClose from
        // level 8 does the same.
        MainMenu.CurrentLevel = 30;
        gm = StartLevel(30);
        gm.Buttonsargs("Next");
        Assert.True(gm.staticAdComp.activeSelf);
        Assert.Equal(30, MainMenu.CurrentLevel);
        gm.Buttonsargs("adButton");
        Assert.Single(Application.OpenedUrls);
        Frame();
        Assert.Equal("MainMenu", SceneName);
        gm = StartLevel(8);
        gm.Buttonsargs("adClose");
        Frame();
        Assert.Equal("MainMenu", SceneName);
        gm = StartLevel(8);
        // Home reaches the main menu with the garage panel closed, unlike upgrade above.
        gm.Buttonsargs("Home");
        Run(0.1f);
        Assert.Equal("MainMenu", SceneName);
        Assert.False(MainMenu.Instance.garragePanel.activeSelf);
    }

    [Fact]
    public void pictures_from_the_camera_and_the_saved_fail_snapshot()
    {
        // The picture script sits on its own object outside any level. Pressing K gives the raw
        // image a 1280 × 800 texture one frame later.
        GameObject screen = null;
        EngineHost.Build(() =>
        {
            var cam = new GameObject("cam").AddComponent<Camera>();
            screen = new GameObject("screen");
            screen.AddComponent<RawImage>();
            screen.AddComponent<HiResScreenShots>().cam = cam;
        });
        Frame();
        Assert.Null(screen.GetComponent<RawImage>().texture);
        EngineHost.Press(KeyCode.K);
        Frame();
        var picture = screen.GetComponent<RawImage>().texture;
        Assert.Equal(1280, picture.width);
        Assert.Equal(800, picture.height);

        // Any DCIM folder from an earlier run is removed first, so only files from this test are
        // found.
        var dcim = Path.Combine(Application.StorageRoot, "DCIM");
        if (Directory.Exists(dcim)) Directory.Delete(dcim, true);
        // The first crash is only followed by a fail panel. The retry's crash is the one that
        // takes the snapshot, and SaveSnap is pressed 1.1 s after it.
        var gm = StartLevel(7);
        Crash();
        Run(2.1f);
        gm = Retry(gm);
        Crash();
        Run(1.1f);
        gm.Buttonsargs("SaveSnap");
        gm.AskPermissionPanel.SetActive(true);
        // Allow closes the permission panel and writes files matching screen_1280x720_*.png into
        // DCIM under StorageRoot. Each file is checked for the same four leading bytes.
        gm.Buttonsargs("Allow");
        Assert.False(gm.AskPermissionPanel.activeSelf);
        var files = Directory.GetFiles(dcim, "screen_1280x720_*.png");
        Assert.NotEmpty(files);
        Assert.All(files, f => Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(f).Take(4)));
        Run(0.3f);
        Assert.True(gm.LevelFailedPanel.activeSelf);
    }

    [Fact]
    public void settings_in_the_game()
    {
        // The saved control, quality, sound volume and YouTube claim are read when the level
        // loads, so the first checks test loading alone, before any settings call.
        PlayerPrefs.SetInt("control", 1);
        PlayerPrefs.SetInt("qualityLevel", 2);
        PlayerPrefs.SetFloat("setSoundVolume", 0.6f);
        PlayerPrefs.SetInt("YouTubeClicked", 1);
        var gm = StartLevel(5);
        var s = SettingManagment.ins;
        Assert.True(s.controler[1].activeSelf && !s.controler[0].activeSelf);
        Assert.True(s.qualityObjects[2].activeSelf && !s.qualityObjects[0].activeSelf);
        Assert.Equal(0.6f, s.audioSliders[1].value);
        Assert.Equal(0.6f, AudioListener.volume);
        Assert.Equal("CLAIMED", s.socialMediaTexts[0].text);
        Assert.False(s.socialMediaButtons[0].interactable);
        Assert.True(s.socialMediaButtons[1].interactable);

        // EnableDisableSound toggles: the first call pauses audio with volume 0, and the second
        // restores volume 1. EnableDisableMusic toggles the gameplay music the same way.
        s.EnableDisableSound();
        Assert.True(AudioListener.pause);
        Assert.Equal(0f, AudioListener.volume);
        Assert.False(s.audioObjectsTickS[1].activeSelf);
        s.EnableDisableSound();
        Assert.False(AudioListener.pause);
        Assert.Equal(1f, AudioListener.volume);
        s.EnableDisableMusic();
        Assert.False(gm.gamePlayeAudio.isPlaying);
        s.EnableDisableMusic();
        Assert.True(gm.gamePlayeAudio.isPlaying);

        // The slider values are set before the volume handlers are called. Music volume goes to
        // the gameplay source, and sound volume is saved.
        s.audioSliders[0].value = 0.2f;
        s.VolumeFunctionMusic();
        s.audioSliders[1].value = 0.3f;
        s.VolumeFunctionSound();
        Assert.Equal(0.2f, gm.gamePlayeAudio.volume);
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("setSoundVolume"));
        // IncreaseQuality(1) from the saved level 2 gives 3 after 0.6 s. OnControl switches the
        // saved control from 1 to 0 and shows the first control set.
        s.IncreaseQuality(1);
        Run(0.6f);
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        s.OnControl("control");
        Assert.Equal(0, PlayerPrefs.GetInt("control"));
        Assert.True(s.controler[0].activeSelf);

        gm.LevelPausePanel.SetActive(true);
        // Opening settings from pause hides the pause panel, and DisableSettings brings it back.
        s.InitilizeSettings();
        Assert.True(gm.settings.activeSelf && !gm.LevelPausePanel.activeSelf);
        Assert.False(s.socialMediaIcons[0].interactable);
        s.DisableSettings();
        Assert.True(!gm.settings.activeSelf && gm.LevelPausePanel.activeSelf);
        gm.LevelPausePanel.SetActive(false);

        s.YT();
        Assert.True(s.rewardPanals[0].activeSelf);
        s.rewardPanals[0].SetActive(false);
        s.SocialMediaLinks("https://social.example/sample-profile");
        Assert.Single(Application.OpenedUrls);

        // Losing focus stops time. startTime is moved 6 s back before focus returns, and the
        // Twitter reward of 1000 coins and the first reward panel follow. FB below, without that
        // shift, adds no coins and shows the second panel instead.
        s.TW();
        EngineHost.SendAll("OnApplicationFocus", false);
        Assert.Equal(0f, Time.timeScale);
        s.startTime -= System.TimeSpan.FromSeconds(6);
        EngineHost.SendAll("OnApplicationFocus", true);
        Assert.Equal(1f, Time.timeScale);
        Run(0.6f);
        Assert.Equal(1000, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("TwitterClicked"));
        Assert.True(s.rewardPanals[0].activeSelf);

        s.FB();
        EngineHost.SendAll("OnApplicationFocus", false);
        EngineHost.SendAll("OnApplicationFocus", true);
        Run(0.6f);
        Assert.Equal(1000, PlayerPrefs.GetInt("Coins"));
        Assert.True(s.rewardPanals[1].activeSelf);
        var choices = s.rewardPanals[1].transform.GetChild(0);
        Assert.True(choices.GetChild(1).gameObject.activeSelf && !choices.GetChild(0).gameObject.activeSelf);
        Assert.False(s.isFBSharing);
    }
}
