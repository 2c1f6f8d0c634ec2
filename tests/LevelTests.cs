/*
 * Checks the level scene: where the level and bike are placed, and the level-number rules for
 * skybox, revive cost, checkpoints and height. It also covers riding with keys, buttons and tilt,
 * and trigger props that change speed, gravity and control overrides. The rest covers checkpoints
 * and respawn, crashes and the fail panel, contacts that must not crash, and revive by coins or
 * video. Tests set statics such as isRespawn, lastPointPosition and lastCheckPoint before
 * StartLevel to begin as a respawn. Time is advanced with Run or Frame so delayed panels and
 * physics can act.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// A marker counts as reached when the image at child 2, child 0 of its slider is pure green.
    /// </summary>
    static bool Green(Slider marker) => marker.transform.GetChild(2).GetChild(0).GetComponent<Image>().color == Color.green;

    [Fact]
    public void level_start_places_the_level_and_the_bike()
    {
        var gm = StartLevel(1);
        var level = Level();
        Assert.Equal("Level 1(Clone)", level.name);
        Assert.Equal(gm.lvInsPoint.transform.position, level.position);
        // Level 1 shows only the first three checkpoint markers, while level 20 below also shows
        // the fifth.
        Assert.Equal(new[] { true, true, true, false, false }, new[] { gm.checkpoint1, gm.checkpoint2, gm.checkpoint3, gm.checkpoint4, gm.checkpoint5 }.Select(c => c.gameObject.activeSelf));
        Assert.True(gm.Waterrr.activeSelf);
        Assert.True(gm.skipButton == null);
        Assert.Equal("Bike 0(Clone)", gm.playerBike.name);
        Assert.Equal(gm.playerbikepos.transform.GetChild(0).position, gm.playerBike.transform.position);
        Assert.Same(gm.button_tilt[0], gm.controlButton.image.sprite);
        Assert.Same(gm.SkyBoxNew, RenderSettings.skybox);
        // Revive costs seen in these tests: 500 at level 1, and 700 per level at levels 3, 5 and
        // 16 (2100, 3500 and 11200).
        Assert.Equal(500, gm.CoinsToRevive);
        Assert.Equal("500", gm.UseCoinsText.text);
        // The progress slider's maximum is the finish's x, and each marker sits at its
        // checkpoint's x.
        Assert.Equal(Scenes.FinishX, gm.playerDirection.maxValue, 3);
        Assert.Equal(Scenes.CheckpointX[1], gm.checkpoint2.value, 3);

        // A respawn start places the bike at lastPointPosition instead of the spawn point. It also
        // greens markers up to lastCheckPoint (3 here) and turns on the control override.
        GameManager.isRespawn = true;
        GameManager.lastPointPosition = new Vector3(300, 0, 0);
        Checkpoint.lastCheckPoint = 3;
        gm = StartLevel(5, 2);
        Assert.Equal("Bike 2(Clone)", gm.playerBike.name);
        Assert.Equal(new Vector3(300, 0, 0), gm.playerBike.transform.position);
        Assert.True(Green(gm.checkpoint1) && Green(gm.checkpoint2) && Green(gm.checkpoint3));
        Assert.False(Green(gm.checkpoint4));
        Assert.Equal(3500, gm.CoinsToRevive);
        Assert.True(Motorcycle_Controller.instance.is_OverrideControls);
    }

    [Fact]
    public void Level_start_rules_by_level_number()
    {
        var gm = StartLevel(16);
        // Level 16 uses the night skybox and ambient colour. Level 12 uses the day skybox and has
        // a skip button, which level 1 lacks.
        Assert.Same(gm.skyboxNight2, RenderSettings.skybox);
        Assert.Equal(gm.NightSkyColour, RenderSettings.ambientSkyColor);
        Assert.Equal(11200, gm.CoinsToRevive);

        gm = StartLevel(12);
        Assert.Same(gm.skyboxDAy, RenderSettings.skybox);
        Assert.True(gm.skipButton != null);

        gm = StartLevel(20);
        Assert.True(gm.checkpoint5.gameObject.activeSelf);
        Assert.False(gm.Waterrr.activeSelf);
        Assert.Equal(Scenes.CheckpointX[4], gm.checkpoint5.value, 3);

        // Levels 9, 10 and 25 raise the level root by 1, 5 and 80. After one frame both wheels
        // must still be on the ground at that height.
        foreach (var (level, up) in new[] { (9, 1f), (10, 5f), (25, 80f) })
        {
            gm = StartLevel(level);
            Assert.Equal(up, Level().position.y);
            Frame();
            Assert.True(Motorcycle_Controller.instance._is_front_wheel_on_ground && Motorcycle_Controller.instance._is_rear_wheel_on_ground);
        }
        // After the loop gm is level 25: its first marker sits at 45, while the others still
        // follow the scene's checkpoints. Levels 9 and 29 have fixed marker values.
        Assert.Equal(45, gm.checkpoint1.value);
        Assert.Equal(Scenes.CheckpointX[1], gm.checkpoint2.value, 3);
        Assert.Equal(Scenes.FinishX, gm.playerDirection.maxValue, 3);
        StartLevel(9);
        Assert.Equal(new[] { 86f, 233f, 490f }, new[] { GameManager.instance.checkpoint1.value, GameManager.instance.checkpoint2.value, GameManager.instance.checkpoint3.value });
        StartLevel(29);
        Assert.Equal(605, GameManager.instance.checkpoint5.value);
    }

    [Fact]
    public void riding_with_keys_and_buttons()
    {
        var gm = StartLevel(4);
        var mc = Motorcycle_Controller.instance;
        Frame();
        Assert.True(mc._is_front_wheel_on_ground && mc._is_rear_wheel_on_ground);
        // Lifting the bike 10 units takes both wheels off the ground for one frame, and it is
        // moved back before the keys are tested.
        gm.playerBike.transform.position += Vector3.up * 10;
        Frame();
        Assert.False(mc._is_front_wheel_on_ground || mc._is_rear_wheel_on_ground);
        gm.playerBike.transform.position -= Vector3.up * 10;
        EngineHost.Press(KeyCode.UpArrow);
        Run(0.1f);
        // Up arrow spins both wheels with negative z angular velocity, and down arrow freezes
        // rear-wheel rotation. The freeze is off again one frame after no key is held.
        Assert.True(mc.rearWheel.angularVelocity.z < 0 && mc.frontWheel.angularVelocity.z < 0);
        EngineHost.Release(KeyCode.UpArrow);
        EngineHost.Press(KeyCode.DownArrow);
        Run(0.05f);
        Assert.True(mc.rearWheel.freezeRotation);
        EngineHost.Release(KeyCode.DownArrow);
        EngineHost.Press(KeyCode.LeftArrow);
        Run(0.2f);
        // The left arrow moves the hips target to negative x, which is the direction of the
        // lean-back target in the tilt check below.
        Assert.True(mc.hips.targetPosition.x < 0);
        EngineHost.Release(KeyCode.LeftArrow);
        Frame();
        Assert.False(mc.rearWheel.freezeRotation);

        // The clock runs only with throttle: it reads 00 : 00 before and 00 : 02 after 2.05 s of
        // throttle.
        Assert.Equal("00 : 00", gm.currentTimeText.text);
        gm.isThrottledefine(true);
        Run(2.05f);
        Assert.Equal("00 : 02", gm.currentTimeText.text);

        // With forMobile set, the right button moves the hips target to positive x.
        mc.forMobile = true;
        gm.isrightdefine(true);
        Run(0.5f);
        Assert.True(mc.hips.targetPosition.x > 0);
        gm.isrightdefine(false);

        // jump adds upward velocity only while onGround is set.
        mc.onGround = false;
        gm.jump();
        Assert.Equal(0f, mc.body.velocity.y);
        mc.onGround = true;
        gm.jump();
        Assert.True(mc.body.velocity.y > 0);

        // The progress slider follows the body's x, so a 100-unit move reads 100.
        mc.body.transform.position += Vector3.right * 100;
        Frame();
        Assert.Equal(100f, gm.playerDirection.value, 1);

        // Ending the flip at 330 counts a back flip, shows its banner and triggers the flip
        // animation. Ending at 10 counts a front flip.
        Flip(330);
        Assert.Equal(1, gm.back_flips);
        Assert.True(mc.backFlip.activeSelf && !mc.frontFlip.activeSelf);
        Assert.Contains("play", GameObject.Find("flip").GetComponent<Animator>().Triggers);
        Flip(10);
        Assert.Equal(1, gm.front_flips);

        Assert.True(gm.leftRightButton.activeSelf);
        // The control button saves control 1 and hides the left-right buttons. Selecting control 0
        // brings them back and closes the panel.
        gm.Buttonsargs("control");
        Assert.Equal(1, PlayerPrefs.GetInt("control"));
        Assert.False(gm.leftRightButton.activeSelf);
        gm.controlPanel.SetActive(true);
        gm.select_a_control(0);
        Assert.True(gm.leftRightButton.activeSelf);
        Assert.False(gm.controlPanel.activeSelf);

        // Control 1 reads tilt. One frame at x tilt −0.5 moves the hips toward the lean-back
        // target by the fraction leanSpeed × deltaTime × 4 × 0.5. For example, if that product is
        // 0.04, x covers 4 % of the gap.
        gm.select_a_control(1);
        Assert.True(mc.hips.targetPosition.x > 0);
        EngineHost.Tilt(new Vector3(-0.5f, 0, 0));
        var lean = mc.hips.targetPosition;
        Frame();
        Assert.Equal(Vector3.Lerp(lean, mc.leanBackwardTargetPosition, mc.leanSpeed * Time.deltaTime * 4 * 0.5f).x, mc.hips.targetPosition.x, 5);
        Run(0.3f);
        Assert.True(mc.hips.targetPosition.x < 0);
    }

    [Fact]
    public void Riding_triggers_change_speed_gravity_and_overrides()
    {
        StartLevel(4);
        var mc = Motorcycle_Controller.instance;
        var rider = Rider();
        void Enter<T>() where T : MonoBehaviour
        {
            GameObject g = null;
            EngineHost.Build(() => (g = new GameObject(typeof(T).Name)).AddComponent<T>());
            EngineHost.Trigger(g, rider);
        }
        // The speed triggers set speed to 80 and 87, and the gravity triggers set y to −20 and
        // back to −10.
        Enter<SpeedDecreasor>();
        Assert.Equal(80f, mc.speed);
        Enter<SpeedIncreasor>();
        Assert.Equal(87f, mc.speed);
        Enter<GravityEnabler>();
        Assert.Equal(-20f, Physics.gravity.y);
        Enter<GravityDesabler>();
        Assert.Equal(-10f, Physics.gravity.y);
        Enter<EnableControlsOverride>();
        Assert.True(mc.is_OverrideControls);
        Enter<DisableControlsOverride>();
        Assert.False(mc.is_OverrideControls);
        // With the level-9 override on, a body tilted to 40 degrees comes back to about 5 within
        // 0.5 s. Once it is off, the StablePoint trigger still reduces the tilt on entry.
        Enter<StableBikeLevel9>();
        Assert.True(mc.is_OverrideControlsLevel9);
        mc.body.transform.rotation = Quaternion.Euler(0, 0, 40);
        Run(0.5f);
        Assert.InRange(mc.body.transform.eulerAngles.z, 4f, 6f);
        Enter<StableBikeLevel9Disable>();
        Assert.False(mc.is_OverrideControlsLevel9);
        mc.body.transform.rotation = Quaternion.Euler(0, 0, 40);
        Enter<StablePoint>();
        Assert.True(mc.body.transform.eulerAngles.z < 40);
    }

    [Fact]
    public void checkpoint_sets_the_respawn_point_and_greens_the_markers()
    {
        // Reaching checkpoint 3 stores its position as the respawn point, greens its object and
        // markers 1 to 3, records 3 and plays the checkpoint sound.
        var gm = StartLevel(6);
        ReachCheckpoint(3);
        var cp = CheckpointObject(3);
        Assert.Equal(cp.transform.position, GameManager.lastPointPosition);
        Assert.Equal(Color.green, cp.GetComponent<Checkpoint>().objectToChangeColor.material.color);
        Assert.True(Green(gm.checkpoint1) && Green(gm.checkpoint2) && Green(gm.checkpoint3));
        Assert.Equal(3, Checkpoint.lastCheckPoint);
        Assert.True(gm.chechkpointsound.isPlaying);

        // A tyre-tagged collider at checkpoint 4 does not count, since only the rider advances
        // lastCheckPoint. Retrying rebuilds the level with checkpoint colours reset.
        EngineHost.Trigger(CheckpointObject(4), ColliderTagged("tyre"));
        Assert.Equal(3, Checkpoint.lastCheckPoint);
        Retry(gm);
        Assert.NotEqual(Color.green, CheckpointObject(3).GetComponent<Checkpoint>().objectToChangeColor.material.color);

        // Respawning at level 21 after checkpoint 2 disables that checkpoint's collider and greens
        // it, while checkpoint 1 keeps its collider.
        GameManager.isRespawn = true;
        Checkpoint.lastCheckPoint = 2;
        StartLevel(21);
        Assert.False(CheckpointObject(2).GetComponent<BoxCollider>().enabled);
        Assert.Equal(Color.green, CheckpointObject(2).GetComponent<Checkpoint>().objectToChangeColor.material.color);
        Assert.True(CheckpointObject(1).GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void a_crash_takes_control_away_and_fails_the_level()
    {
        var gm = StartLevel(7);
        var mc = Motorcycle_Controller.instance;
        var trigger = gm.playerBike.GetComponentInChildren<BodyTrigger>();
        // A crash hides the HUD, sets both crash flags, frees the body constraints, lets the bike
        // and ragdoll layers collide and plays three sounds. A frame later the hand and hip
        // references are gone.
        Crash();
        Assert.False(gm.HUDPanel.activeSelf);
        Assert.True(Motorcycle_Controller.crash && Motorcycle_Controller.crashed);
        Assert.Equal(RigidbodyConstraints.None, mc.body.constraints);
        Assert.False(Physics.GetIgnoreLayerCollision(LayerMask.NameToLayer("Motorcycle"), LayerMask.NameToLayer("Ragdoll")));
        Assert.True(trigger.bonesCrackSC.isPlaying && trigger.hitSC.isPlaying && trigger.oohCrowdSC.isPlaying);
        Frame();
        Assert.True(mc.leftHand == null && mc.hips == null);

        // The fail panel opens between 1.9 and 2.1 s after the crash, with level_fail7 counted and
        // the fail sound playing.
        Run(1.9f);
        Assert.False(gm.LevelFailedPanel.activeSelf);
        Run(0.2f);
        Assert.True(gm.LevelFailedPanel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("level_fail7"));
        Assert.True(gm.FailedSound.isPlaying);

        // A second crash on the failed level must not destroy the fail sound.
        Crash();
        Run(3f);
        Assert.False(gm.FailedSound == null);
    }

    [Fact]
    public void Fail_rules_revive_offer_snapshot_jungle_path_skip_and_cancel()
    {
        // With a video loaded and a checkpoint reached, the fail panel shows child 1 instead of
        // child 0, plus the watch-video button. It opens only after about 4 s.
        ASCSDKInterface.Instance.VideoLoaded = true;
        var gm = StartLevel(7);
        ReachCheckpoint(1);
        Crash();
        var failed = gm.LevelFailedPanel.transform;
        Assert.True(failed.GetChild(1).gameObject.activeSelf && !failed.GetChild(0).gameObject.activeSelf);
        Assert.True(gm.watchVideoButton.activeSelf);
        Run(3.9f);
        Assert.False(gm.LevelFailedPanel.activeSelf);
        Run(0.2f);
        Assert.True(gm.LevelFailedPanel.activeSelf);

        // The first retry's crash takes the snapshot: flash and texture at 1.1 s, its frame 0.5 s
        // later, and the fail panel after another 2.2 s with a close trigger. The next retry's
        // crash skips the snapshot and offers the skip button at 2.1 s.
        gm = Retry(gm);
        Crash();
        Run(1.1f);
        Assert.True(gm.FlashSnap.activeSelf);
        Assert.NotNull(gm.RAWimageBG.GetComponent<RawImage>().texture);
        Assert.False(gm.LevelFailedPanel.activeSelf);
        Run(0.5f);
        Assert.True(gm.BorderImage.transform.parent.parent.gameObject.activeSelf);
        Run(2.2f);
        Assert.True(gm.LevelFailedPanel.activeSelf);
        Assert.False(gm.SkipLevelButton.activeSelf);
        Assert.Contains("close", gm.BorderImage.transform.parent.GetComponent<Animator>().Triggers);

        gm = Retry(gm);
        Crash();
        Run(2.1f);
        Assert.True(gm.LevelFailedPanel.activeSelf);
        Assert.False(gm.FlashSnap.activeSelf);
        Assert.True(gm.SkipLevelButton.activeSelf);
        // cancel switches the fail panel back to its child 0.
        gm.cancel();
        Assert.True(gm.LevelFailedPanel.transform.GetChild(0).gameObject.activeSelf);

        gm.Buttonsargs("Home");
        Run(0.1f);
        // On level 2 the free revive is counted in jungleFreeRevive between 0.9 and 1.1 s after
        // the crash, and the fail panel still opens later.
        gm = StartLevel(2);
        Crash();
        Run(0.9f);
        Assert.Equal(0, GameManager.jungleFreeRevive);
        Run(0.2f);
        Assert.Equal(1, GameManager.jungleFreeRevive);
        Run(2f);
        Assert.True(gm.LevelFailedPanel.activeSelf);
    }

    [Fact]
    public void Rider_contacts_own_bike_drums_and_breakables_do_not_crash()
    {
        var gm = StartLevel(7);
        var rider = Rider().gameObject;
        // Touching the bike's own front wheel or a RollingDrums object does not crash. The drum
        // plays its sound, and the HUD stays up.
        EngineHost.Collide(rider, Motorcycle_Controller.instance.frontWheel.GetComponent<Collider>());
        var drum = Make("drum", "RollingDrums");
        var drumSound = drum.AddComponent<AudioSource>();
        EngineHost.Collide(rider, drum.AddComponent<BoxCollider>());
        Assert.False(Motorcycle_Controller.crash);
        Assert.True(drumSound.isPlaying && gm.HUDPanel.activeSelf);

        // A Breakable object crashes the rider and gets velocity (100, 0, 0). It is destroyed
        // between 4.9 and 5.1 s later.
        var crate = Make("crate", "Breakable");
        EngineHost.Collide(rider, crate.AddComponent<BoxCollider>());
        Assert.True(Motorcycle_Controller.crash);
        Assert.Equal(new Vector3(100, 0, 0), crate.GetComponent<Rigidbody>().velocity);
        Run(4.9f);
        Assert.True(crate != null);
        Run(0.2f);
        Assert.True(crate == null);
    }

    [Fact]
    public void revive_with_coins_or_a_video()
    {
        PlayerPrefs.SetInt("Coins", 10000);
        var gm = StartLevel(3);
        ReachCheckpoint(2);
        var point = GameManager.lastPointPosition;
        // Paying from 10000 coins at level 3 costs 2100, drops stars to 2 and, two frames later,
        // reloads as a respawn at the checkpoint's x.
        gm.Buttonsargs("usecoins");
        Assert.Equal(10000 - 2100, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(2, GameManager.star);
        Frame();
        Frame();
        Assert.NotSame(gm, GameManager.instance);
        Assert.True(GameManager.isRespawn);
        Assert.Equal(point.x, GameManager.instance.playerBike.transform.position.x);

        gm = GameManager.instance;
        PlayerPrefs.SetInt("Coins", 100);
        // With 100 coins the payment is refused: the not-enough panel shows, and the coins stay at
        // 100.
        gm.Buttonsargs("usecoins");
        Assert.True(gm.NotEnoughCoins.activeSelf);
        Assert.Equal(100, PlayerPrefs.GetInt("Coins"));

        // A watched revive video also reloads the level and drops stars to 1.
        gm.OnReviveClicked();
        ASCSDKInterface.Instance.EndVideo(true);
        Assert.Equal(1, GameManager.star);
        Frame();
        Frame();
        Assert.NotSame(gm, GameManager.instance);

        gm = GameManager.instance;
        Frame();
        // A skipped video keeps the same manager. CancelRewardedAdsss then shows fail child 0 with
        // children 1 and 5 hidden.
        gm.OnReviveClicked();
        ASCSDKInterface.Instance.EndVideo(false);
        Frame();
        Assert.Same(gm, GameManager.instance);
        gm.CancelRewardedAdsss();
        var failed = gm.LevelFailedPanel.transform;
        Assert.True(failed.GetChild(0).gameObject.activeSelf && !failed.GetChild(1).gameObject.activeSelf && !failed.GetChild(5).gameObject.activeSelf);
    }
}
