/*
 * Drives the menu-side scenes through the GameTest harness. Each fact seeds PlayerPrefs or static
 * flags, loads a scene or starts the menu, and pokes it through its string-keyed button handlers
 * and simulated engine events. It then advances time with Run or Frame and asserts on scene names,
 * panel visibility, saved prefs and audio state. Prefs must be written before StartMenu, because
 * the menu reads them when it starts. Timed behaviour is pinned by checking just before and just
 * after a delay; for example, Splash is still showing at 2.4s and MainMenu has loaded by 2.6s.
 */
using System;
using System.Linq;
using UnityEngine;
using NiobiumStudios;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void splash_loads_the_menu_when_storage_is_permitted_and_asks_otherwise()
    {
        // With storage granted, the splash waits between 2.4 and 2.6 seconds before it switches to
        // MainMenu.
        UniAndroidPermission.StorageGranted = true;
        EngineHost.LoadScene(1);
        Run(2.4f);
        Assert.Equal("Splash", SceneName);
        Run(0.2f);
        Assert.Equal("MainMenu", SceneName);

        // With storage denied, the splash never leaves, even past the 2.6s mark. It shows its
        // permission panel instead.
        UniAndroidPermission.StorageGranted = false;
        EngineHost.LoadScene(1);
        var panel = Find<SplashScript>().AskPermissionPanel;
        Run(3.2f);
        Assert.Equal("Splash", SceneName);
        Assert.True(panel.activeSelf);
    }

    [Fact]
    public void loaders_start_the_splash_and_fill_the_bar_to_the_next_level()
    {
        // A time scale of 0.5 is set before the loader starts, so the assertion at the end shows
        // that reaching Splash resets it to 1. The loader scene is still up at 0.4s and has handed
        // over by 0.6s.
        Time.timeScale = 0.5f;
        EngineHost.LoadScene(0);
        Run(0.4f);
        Assert.Equal("Loading", SceneName);
        Run(0.2f);
        Assert.Equal("Splash", SceneName);
        Assert.Equal(1f, Time.timeScale);

        var gm = StartLevel(1);
        gm.Buttonsargs("Next");
        var loader = gm.loading2.GetComponent<LoadSence>();
        var bar = loader.GetComponent<UnityEngine.UI.Image>();
        var percents = new System.Collections.Generic.List<string>();
        float fill = 0;
        // Unity's bool conversion turns false once the loader object is destroyed, so this samples
        // the bar and its label every frame until the loader goes. The 400-frame cap stops a stuck
        // loader from hanging the test. fill keeps the last value read before destruction.
        while (loader && percents.Count < 400) { fill = bar.fillAmount; percents.Add(loader.text.text); Frame(); }
        Assert.Contains("50%", percents);
        Assert.Equal("100%", percents.Last());
        Assert.Equal(1f, fill);
        // One extra frame lets the next level's GameManager replace the singleton. "Next" from
        // level 1 leaves CurrentLevel at 2.
        Frame();
        Assert.NotSame(gm, GameManager.instance);
        Assert.Equal(2, MainMenu.CurrentLevel);
    }

    [Fact]
    public void menu_start_restores_the_saved_state()
    {
        // The seeded values are traced below. Levels 7 hides exactly seven lock buttons while
        // lockButtons[7] stays shown, and it lights the second of four level groups. Saved quality
        // 1 becomes engine level 3, and the two volumes land on the listener and the menu music.
        PlayerPrefs.SetInt("Coins", 5000);
        PlayerPrefs.SetInt("BikeModels", 2);
        PlayerPrefs.SetInt("Levels", 7);
        PlayerPrefs.SetInt("qualityLevel", 1);
        PlayerPrefs.SetFloat("setSoundVolume", 0.4f);
        PlayerPrefs.SetFloat("setMusicVolume", 0.3f);
        PlayerPrefs.SetInt("CrossPlateFormAd", 1);
        var m = StartMenu();
        Assert.Equal("5000", m.Totalcoinstxt1.text);
        Assert.True(m.bikemodels[2].activeSelf && m.bikemodels[2].transform.parent.gameObject.activeSelf);
        Assert.True(m.imgdetail.transform.GetChild(2).gameObject.activeSelf);
        Assert.False(m.weeklyRewardPanel.activeSelf);

        // The weekly reward panel is hidden right after start and appears only by about 4.1
        // seconds.
        Run(4.1f);
        Assert.True(m.weeklyRewardPanel.activeSelf);
        Assert.Equal(7, m.lockButtons.Count(l => !l.activeSelf));
        Assert.True(m.lockButtons[7].activeSelf);
        Assert.Equal(new[] { false, true, false, false }, m.levelObjects.Select(o => o.activeSelf));
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        Assert.True(m.qualityObjects[1].activeSelf);
        Assert.Equal(0.4f, AudioListener.volume);
        Assert.Equal(0.3f, m.mainmenumusic.volume);
        Assert.True(m.soundTick.activeSelf && m.musicTick.activeSelf);
        Assert.True(m.crossPlateFormAds.activeSelf);
        Assert.True(m.mainmenuPanel.activeSelf);
    }

    [Fact]
    public void Menu_start_rules_quality_levels_second_launch_and_return_to_level_selection()
    {
        // Saved quality maps to engine level as 0→2 and 2→5, and the previous fact gives 1→3. A
        // 2.7s start is long enough for the delayed quality change to apply.
        foreach (var (saved, applied) in new[] { (0, 2), (2, 5) })
        {
            PlayerPrefs.SetInt("qualityLevel", saved);
            StartMenu(2.7f);
            Assert.Equal(applied, QualitySettings.GetQualityLevel());
        }
        // The static toLevelSelection flag makes the start open level selection directly and hide
        // the main-menu environment. The weekly reward panel stays hidden even at 4.5s. Levels 15
        // lights the fourth level group.
        PlayerPrefs.SetInt("Levels", 15);
        MainMenu.toLevelSelection = true;
        var m = StartMenu(4.5f);
        Assert.False(m.weeklyRewardPanel.activeSelf);
        Assert.Equal(new[] { false, false, false, true }, m.levelObjects.Select(o => o.activeSelf));
        Assert.True(m.LevelSelectionPanel.activeSelf);
        Assert.False(m.mainmenuEnviornment.activeSelf);
    }

    [Fact]
    public void garage_cycles_buys_and_selects_a_bike()
    {
        PlayerPrefs.SetInt("Coins", 50000);
        var m = StartMenu(4.5f);
        // On the first "play", BikePanelUnlockAll goes from unset to 2, and the garage replaces
        // the main menu panel.
        m.buttonsargs("play");
        Assert.True(m.garragePanel.activeSelf && m.shopenviornment.activeSelf && !m.mainmenuPanel.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("BikePanelUnlockAll"));

        // After "Next", the next button is non-interactable immediately and interactable again by
        // 2.1s. Bike 1 is shown with a price of 45000 and a buy button.
        m.buttonsargs("Next");
        var next = m.garragePanel.transform.GetChild(1).GetComponent<UnityEngine.UI.Button>();
        Assert.False(next.interactable);
        Assert.True(m.bikemodels[1].activeInHierarchy && !m.bikemodels[0].activeInHierarchy);
        Assert.Equal("45000", m.Pricecoinstxt.text);
        Assert.True(m.Buybtn.activeSelf && !m.Ridebtn.activeSelf);
        Run(2.1f);
        Assert.True(next.interactable);

        // Buying deducts the price, leaving 50000 - 45000 = 5000. It stores Bike1 as owned and
        // swaps the buy button for ride.
        m.buttonsargs("buy");
        Assert.Equal(1, PlayerPrefs.GetInt("Bike1"));
        Assert.Equal(5000, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("5000", m.Totalcoinstxt1.text);
        Assert.True(m.Ridebtn.activeSelf && !m.Buybtn.activeSelf);

        // "select" stores the shown bike both in the static CurrentBike and in BikeModels.
        m.buttonsargs("select");
        Assert.Equal(1, MainMenu.CurrentBike);
        Assert.Equal(1, PlayerPrefs.GetInt("BikeModels"));
        // Two "Prev" steps from bike 1 land on model 3, so stepping back past 0 wraps around.
        m.buttonsargs("Prev");
        m.buttonsargs("Prev");
        Assert.True(m.bikemodels[3].activeSelf && !m.bikemodels[1].activeSelf);
        m.buttonsargs("GarrageBack");
        Assert.True(m.mainmenuPanel.activeSelf && !m.garragePanel.activeSelf);
    }

    [Fact]
    public void Garage_rules_popup_on_third_visit_too_few_coins_and_owned_bikes()
    {
        var m = StartMenu(4.5f);
        // A stored counter of 2 becomes 1 on "play". On that visit the in-app shop popup appears
        // within 0.9s and disables taptoPlay until back_operation closes it.
        PlayerPrefs.SetInt("BikePanelUnlockAll", 2);
        m.buttonsargs("play");
        Assert.Equal(1, PlayerPrefs.GetInt("BikePanelUnlockAll"));
        Run(0.9f);
        Assert.True(m.shopInAppPanel.activeSelf);
        Assert.False(m.taptoPlay.enabled);
        m.back_operation();
        Assert.False(m.shopInAppPanel.activeSelf);
        Assert.True(m.taptoPlay.enabled);

        // With no coins, buying bike 1 opens the deal panel and leaves Bike1 unowned.
        m.buttonsargs("Next");
        m.buttonsargs("buy");
        Assert.True(m.DealPanel.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Bike1"));

        // Browsing onto an already-owned bike shows ride and also saves it as BikeModels, with no
        // "select" needed.
        PlayerPrefs.SetInt("Bike2", 1);
        m.buttonsargs("Next");
        Assert.True(m.Ridebtn.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("BikeModels"));

        // Once bikes 1 to 3 are owned, the unlock-all button is hidden and the popup is skipped
        // even with the counter at 2.
        foreach (var i in new[] { 1, 3 }) PlayerPrefs.SetInt("Bike" + i, 1);
        PlayerPrefs.SetInt("BikePanelUnlockAll", 2);
        m.buttonsargs("play");
        Assert.False(m.unlockAllBikeButton.activeSelf);
        Run(0.9f);
        Assert.False(m.shopInAppPanel.activeSelf);
    }

    [Fact]
    public void mode_and_level_selection()
    {
        // Levels 18 keeps the mode lock button shown, and Levels 20 at the end hides it.
        PlayerPrefs.SetInt("Levels", 18);
        var m = StartMenu(4.5f);
        var modes = Find<ModeSelection>();
        Assert.True(modes.lockButton.activeSelf);
        modes.Mode(1);
        // Selecting mode 1 opens level selection and sets unLockAllLevelCounter to 1.
        // NewFunctionForLevelSelection then moves it to 11.
        modes.Selct();
        Assert.True(m.LevelSelectionPanel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("unLockAllLevelCounter"));
        modes.NewFunctionForLevelSelection();
        Assert.Equal(11, PlayerPrefs.GetInt("unLockAllLevelCounter"));
        m.buttonsargs("levelNext");
        m.buttonsargs("levelPrev");
        // Going back from level selection returns to the garage, not the main menu.
        m.buttonsargs("LevelSelectionBack");
        Assert.False(m.LevelSelectionPanel.activeSelf);
        Assert.True(m.garragePanel.activeSelf);
        // Mode 2 opens the jungle level panel and detaches the main camera from its parent.
        modes.Mode(2);
        modes.Selct();
        Assert.True(m.levelSelectionjunglePanal.activeSelf);
        Assert.Null(m.mainCamera.transform.parent);

        PlayerPrefs.SetInt("Levels", 20);
        StartMenu();
        Assert.False(Find<ModeSelection>().lockButton.activeSelf);
    }

    [Fact]
    public void level_selection_loads_the_game_scene()
    {
        var m = StartMenu(0.5f);
        // Picking level 5 sets CurrentLevel, shows the loading panel and resets GameManager.star
        // to 3. The menu music keeps playing until the Game scene loads, between 1.9 and 2.1
        // seconds.
        Find<LevelSelection>().levNumberrr(5);
        Assert.Equal(5, MainMenu.CurrentLevel);
        Assert.True(m.LoadingPanel.activeSelf);
        Assert.Equal(3, GameManager.star);
        Run(1.9f);
        Assert.True(m.mainmenumusic.isPlaying);
        Run(0.2f);
        Assert.Equal("Game", SceneName);
        Assert.False(m.mainmenumusic.isPlaying);
    }

    [Fact]
    public void Level_start_rules_menu_button_play_script_and_level_colliders()
    {
        var m = StartMenu();
        // LoadLevel switches to the Game scene within one frame.
        m.LoadLevel(3);
        Frame();
        Assert.Equal("Game", SceneName);
        Assert.Equal(3, MainMenu.CurrentLevel);

        m = StartMenu();
        // Level numbers are one-based and Coins is zero-based, so level 4 takes Coins[3].
        // PlayScript's load lands within 2.1s.
        MainMenu.CurrentLevel = 4;
        Find<PlayScript>().NewLevelSeecltion();
        Assert.Equal(m.Coins[3], MainMenu.currentLevelCoins);
        Run(2.1f);
        Assert.Equal("Game", SceneName);

        m = StartMenu();
        // A real mouse click at level button 7's screen position takes the same path as the button
        // handler. It sets level 7, Coins[6] and the loading panel.
        EngineHost.ClickMouse(Scenes.LevelButtonPosition(7));
        Frame();
        Assert.Equal(7, MainMenu.CurrentLevel);
        Assert.Equal(m.Coins[6], MainMenu.currentLevelCoins);
        Assert.True(m.LoadingPanel.activeSelf);

        m = StartMenu();
        // After the object named "8" is renamed, clicking at its position loads nothing.
        // CurrentLevel keeps the 7 from the previous click, and the scene stays MainMenu.
        GameObject.Find("8").name = "eight";
        EngineHost.ClickMouse(Scenes.LevelButtonPosition(8));
        Run(2.5f);
        Assert.Equal(7, MainMenu.CurrentLevel);
        Assert.False(m.LoadingPanel.activeSelf);
        Assert.Equal("MainMenu", SceneName);
    }

    [Fact]
    public void menu_settings()
    {
        var m = StartMenu(4.5f);
        // Sound off pauses the listener, sets its volume to 0 and hides the tick. Sound on
        // restores volume 1 and the tick.
        m.buttonsargs("SoundOnOff");
        Assert.False(MainMenu.soundonoff);
        Assert.True(AudioListener.pause);
        Assert.Equal(0f, AudioListener.volume);
        Assert.False(m.soundTick.activeSelf);
        m.buttonsargs("SoundOnOff");
        Assert.True(!AudioListener.pause && AudioListener.volume == 1f && m.soundTick.activeSelf);

        m.buttonsargs("musicOnOff");
        Assert.False(m.mainmenumusic.isPlaying);
        Assert.False(m.musicTick.activeSelf);
        m.buttonsargs("musicOnOff");
        Assert.True(m.mainmenumusic.isPlaying);

        // "control1" saves control scheme 1. Opening settings then marks
        // enableSelectedController[1], and "control" switches back to 0.
        m.buttonsargs("control1");
        Assert.Equal(1, PlayerPrefs.GetInt("control"));
        m.buttonsargs("Setting");
        Assert.True(m.SettingPanel.activeSelf && m.enableSelectedController[1].activeSelf && !m.enableSelectedController[0].activeSelf);
        m.buttonsargs("control");
        Assert.Equal(0, PlayerPrefs.GetInt("control"));
        Assert.True(m.enableSelectedController[0].activeSelf);
        m.buttonsargs("SettingBack");
        Assert.False(m.SettingPanel.activeSelf);

        // The slider handlers read the slider value, save it to PlayerPrefs and apply it. Music
        // goes to the menu AudioSource and sound goes to the global listener volume.
        m.musicVolumeSlider.value = 0.25f;
        m.VolumeFunctionMusic();
        m.soundVolumeSlider.value = 0.5f;
        m.VolumeFunctionSound();
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("setMusicVolume"));
        Assert.Equal(0.25f, m.mainmenumusic.volume);
        Assert.Equal(0.5f, AudioListener.volume);

        // IncreaseQuality saves the index at once but applies engine level 2 only between 0.4 and
        // 0.6 seconds later.
        m.IncreaseQuality(0);
        Assert.Equal(0, PlayerPrefs.GetInt("qualityLevel"));
        Run(0.4f);
        Assert.NotEqual(2, QualitySettings.GetQualityLevel());
        Run(0.2f);
        Assert.Equal(2, QualitySettings.GetQualityLevel());

        // Losing focus freezes time and stops the menu music. Regaining focus restores the time
        // scale, and the music resumes within 0.6s.
        EngineHost.SendAll("OnApplicationFocus", false);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(m.mainmenumusic.isPlaying);
        EngineHost.SendAll("OnApplicationFocus", true);
        Assert.Equal(1f, Time.timeScale);
        Run(0.6f);
        Assert.True(m.mainmenumusic.isPlaying);

        // With music switched off, regaining focus does not restart it. The off state also
        // survives a fresh menu start, without pausing the listener.
        m.buttonsargs("musicOnOff");
        EngineHost.SendAll("OnApplicationFocus", false);
        EngineHost.SendAll("OnApplicationFocus", true);
        Run(0.6f);
        Assert.False(m.mainmenumusic.isPlaying);
        m = StartMenu(4.5f);
        Assert.False(m.mainmenumusic.isPlaying || AudioListener.pause);
        m.buttonsargs("musicOnOff");
        Assert.True(m.mainmenumusic.isPlaying);
    }

    [Fact]
    public void Time_scale_0_holds_invokes_until_play_resumes()
    {
        // The delayed quality change is held for 2s while the time scale is 0, and it lands within
        // 0.6s after focus returns.
        var m = StartMenu(4.5f);
        EngineHost.SendAll("OnApplicationFocus", false);
        m.IncreaseQuality(1);
        Run(2f);
        Assert.NotEqual(3, QualitySettings.GetQualityLevel());
        EngineHost.SendAll("OnApplicationFocus", true);
        Run(0.6f);
        Assert.Equal(3, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void a_watched_video_adds_2000_coins()
    {
        var m = StartMenu(4.5f);
        // A loaded video that ends as watched adds 2000 coins and updates the label. It also shows
        // the coin, fires the animator's "play" trigger and plays the coin sound.
        ASCSDKInterface.Instance.VideoLoaded = true;
        m.AdBtn();
        ASCSDKInterface.Instance.EndVideo(true);
        Assert.Equal(2000, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("2000", m.Totalcoinstxt1.text);
        Assert.True(CoinsAnima.instance.coin.activeSelf);
        Assert.Contains("play", CoinsAnima.instance.GetComponent<Animator>().Triggers);
        Assert.True(m.CoinsSounds.isPlaying);
    }

    [Fact]
    public void Ad_coins_rules_no_video_and_a_video_not_watched()
    {
        var m = StartMenu(4.5f);
        // Without a loaded video, the "no ad" text appears and is gone again within 0.6s.
        m.AdBtn();
        Assert.True(m.noadtext.activeSelf);
        Run(0.6f);
        Assert.False(m.noadtext.activeSelf);

        ASCSDKInterface.Instance.VideoLoaded = true;
        m.AdBtn();
        // A video that ends unwatched pays nothing and never shows the coin animation.
        ASCSDKInterface.Instance.EndVideo(false);
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        Assert.False(CoinsAnima.instance.coin.activeSelf);
    }

    [Fact]
    public void social_rewards_pay_once_and_only_after_time_away()
    {
        var m = StartMenu(4.5f);
        // Subscribing pays 1000 at once, marks YouTubeClicked, labels the first claim "CLAIMED"
        // and shows the reward panel within 0.5s. A second subscribe pays nothing and leaves the
        // panel hidden.
        m.subsribe();
        Assert.Equal(1000, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("YouTubeClicked"));
        Assert.Equal("CLAIMED", m.claimedTxt[0].text);
        Run(0.5f);
        Assert.True(m.ClaimTwitterReward.activeSelf);
        m.ClaimTwitterReward.SetActive(false);
        m.subsribe();
        Run(0.5f);
        Assert.False(m.ClaimTwitterReward.activeSelf);

        m.Follow();
        EngineHost.SendAll("OnApplicationFocus", false);
        // Moving startTime back six seconds simulates time spent away. On refocus, Follow then
        // pays another 1000 and disables the first Twitter button.
        m.startTime -= TimeSpan.FromSeconds(6);
        EngineHost.SendAll("OnApplicationFocus", true);
        Run(0.6f);
        Assert.Equal(2000, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("TwitterClicked"));
        Assert.True(m.ClaimTwitterReward.activeSelf);
        Assert.False(m.twitterButton[0].interactable);

        // Like followed by an immediate refocus counts as no time away. It pays nothing, shows the
        // no-reward panel with its second inner child, and leaves FacebookClicked at 0; the link
        // was still opened.
        m.Like();
        EngineHost.SendAll("OnApplicationFocus", false);
        EngineHost.SendAll("OnApplicationFocus", true);
        Run(0.6f);
        Assert.Equal(2000, PlayerPrefs.GetInt("Coins"));
        Assert.True(m.noTwitterReward.activeSelf);
        Assert.True(m.noTwitterReward.transform.GetChild(0).GetChild(1).gameObject.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("FacebookClicked"));
        Assert.Contains(Application.OpenedUrls, u => u.Contains("community.example"));
    }

    [Fact]
    public void claiming_a_day_adds_its_reward()
    {
        var m = StartMenu(4.1f);
        Assert.True(m.weeklyRewardPanel.activeSelf);
        PlayerPrefs.SetInt("MY_REWARD_KEY", 100);
        DailyRewards.instance.ClaimPrize(3);
        // The claim adds day 3's configured reward to the stored 100.
        Assert.Equal(100 + DailyRewards.instance.GetReward(3).reward, PlayerPrefs.GetInt("MY_REWARD_KEY"));
        // Closing the daily reward panel hides it between 0.2 and 0.3 seconds later. A second
        // claim in the same run adds nothing.
        m.CloseDailyReward();
        Run(0.2f);
        Assert.True(m.weeklyRewardPanel.activeSelf);
        Run(0.1f);
        Assert.False(m.weeklyRewardPanel.activeSelf);
        DailyRewards.instance.ClaimPrize(1);
        Assert.Equal(100 + DailyRewards.instance.GetReward(3).reward, PlayerPrefs.GetInt("MY_REWARD_KEY"));
    }

    [Fact]
    public void back_goes_through_the_panels_and_exit_quits()
    {
        var m = StartMenu(4.5f);
        m.weeklyRewardPanel.SetActive(false);
        // Back closes the deal, settings and free panels in turn. With nothing open, it raises the
        // quit panel, and a second back closes that panel again.
        m.buttonsargs("Cashadd");
        Assert.True(m.DealPanel.activeSelf);
        m.back_operation();
        Assert.False(m.DealPanel.activeSelf);
        m.buttonsargs("Setting");
        m.back_operation();
        Assert.False(m.SettingPanel.activeSelf);
        m.freePanel.SetActive(true);
        m.back_operation();
        Assert.False(m.freePanel.activeSelf);
        m.back_operation();
        Assert.True(m.QuitPanel.activeSelf);
        m.back_operation();
        Assert.False(m.QuitPanel.activeSelf);

        m.buttonsargs("play");
        var modes = Find<ModeSelection>();
        modes.Mode(1);
        modes.Selct();
        // From level selection, back steps to mode selection, then the garage, then the main menu.
        m.back_operation();
        Assert.True(m.modeSelection.activeSelf && !m.LevelSelectionPanel.activeSelf);
        m.back_operation();
        Assert.True(m.garragePanel.activeSelf && !m.modeSelection.activeSelf);
        m.back_operation();
        Assert.True(m.mainmenuPanel.activeSelf && !m.garragePanel.activeSelf);

        m.buttonsargs("Quit");
        Assert.True(m.QuitPanel.activeSelf);
        m.buttonsargs("No");
        Assert.False(m.QuitPanel.activeSelf);
        m.buttonsargs("Dealbackbtn");
        Assert.False(m.DealPanel.activeSelf);
        // "Yes" on the quit dialog requests quit. The flag is reset so that Exit and Escape can
        // each be checked separately.
        m.buttonsargs("Yes");
        Assert.True(EngineHost.QuitRequested);
        EngineHost.QuitRequested = false;

        foreach (var link in new[] { "more", "rateus", "RateUs", "link" }) m.buttonsargs(link);
        m.Privacy();
        m.GameLinks("https://store.example/apps/details?id=com.example.cross");
        // The four link buttons, Privacy and GameLinks open one URL each, giving six. GameLinks
        // also hides the cross-platform ad.
        Assert.Equal(6, Application.OpenedUrls.Count);
        Assert.False(m.crossPlateFormAds.activeSelf);

        Assert.False(EngineHost.QuitRequested);
        m.Exit();
        Assert.True(EngineHost.QuitRequested);

        StartMenu();
        // Escape must be pressed and released across frames to quit from a fresh menu.
        EngineHost.Press(KeyCode.Escape);
        Frame();
        EngineHost.Release(KeyCode.Escape);
        Frame();
        Assert.True(EngineHost.QuitRequested);
    }
}
