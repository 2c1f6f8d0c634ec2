/*
 * Drives the game's tutorials through a level harness and checks their effects. The tests either
 * set GameManager flags and call its handlers, or trigger tutorial props with the rider. After
 * each step they assert on captions, button interactability, Time.timeScale, rigidbody values and
 * PlayerPrefs. Two of the tests reload their level at the end to check that a finished tutorial
 * stays hidden when the level is replayed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests : GameTest
{
    /// <summary>
    /// Reads the Button's interactable flag, which the tests use to see which controls a tutorial
    /// step leaves usable.
    /// </summary>
    static bool Interactable(GameObject button) => button.GetComponent<Button>().interactable;
    /// <summary>
    /// The caption is the Text on the first child of the tutorial screen's first child, so moving
    /// that hierarchy breaks every caption assertion.
    /// </summary>
    static string Caption(GameManager gm) => gm.tutorialScreen.transform.GetChild(0).GetChild(0).GetComponent<Text>().text;

    [Fact]
    public void tutorial_steps_and_the_race_tutorial_on_level_2()
    {
        var gm = StartLevel(2);
        var hint = gm.tutorialScreen.transform.GetChild(1).GetComponent<Animator>();
        // Set again before each tutorialFunction(true), because closing a step clears
        // isTutorialInProgress, as checked below.
        gm.isTutorialInProgress = true;
        // With true, the next step opens and the game pauses, so timeScale reads 0.
        gm.tutorialFunction(true);
        Assert.Equal("Press Throttle", Caption(gm));
        Assert.True(gm.tutorialScreen.activeSelf && hint.GetBool("throttle"));
        Assert.Equal(0f, Time.timeScale);
        // The argumentless call closes the step, raises its controller flag and brings timeScale
        // back to 1.
        gm.tutorialFunction();
        Assert.True(Motorcycle_Controller.isAccelerateTurorial);
        Assert.False(gm.tutorialScreen.activeSelf || gm.isTutorialInProgress);
        Assert.Equal(1f, Time.timeScale);
        gm.isTutorialInProgress = true;
        gm.tutorialFunction(true);
        Assert.Equal("Press Brake", Caption(gm));
        gm.tutorialFunction();
        gm.isTutorialInProgress = true;
        gm.tutorialFunction(true);
        Assert.Equal("Press Left / Right to Balance", Caption(gm));
        gm.tutorialFunction();
        gm.isTutorialInProgress = true;
        gm.tutorialFunction(true);
        Assert.Equal("Press Jump", Caption(gm));
        gm.tutorialFunction();
        Assert.True(Motorcycle_Controller.isJumpTurorial);
        // Called without isTutorialInProgress set, the caption stays on the jump step.
        gm.tutorialFunction(true);
        Assert.Equal("Press Jump", Caption(gm));

        var start = Prop<EnableTutorials3rdLevel>();
        var buttons = Prop<hideGameObject>();
        var end = Prop<disableTutorial>();
        // One frame lets the props run their start-up before their state is checked.
        Frame();
        Assert.True(start.gameObject.activeSelf);
        // Entering the start trigger opens the training panel, locks brake and jump, pauses the
        // game and hides the trigger.
        EngineHost.Trigger(start.gameObject, Rider());
        Assert.True(gm.trainingLevelThreee.activeSelf);
        Assert.False(Interactable(gm.brakeButton) || Interactable(gm.jumpButton));
        Assert.Equal(0f, Time.timeScale);
        Assert.False(start.gameObject.activeSelf);

        buttons.EnableTutorialButtons();
        Assert.True(hideGameObject.isTutorialTrigger);
        Assert.True(gm.objects[0].activeSelf && gm.objects[0].transform.parent.GetComponent<Animator>().enabled);
        // False leaves the panel open; only true closes it and resumes time.
        gm.isThrottledefine(false);
        Assert.True(gm.trainingLevelThreee.activeSelf);
        gm.isThrottledefine(true);
        Assert.False(gm.trainingLevelThreee.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Frame();
        Assert.True(HideGameObjectAnimation.ins.anim.GetBool("isSecond"));

        EngineHost.Trigger(end.gameObject, Rider());
        Assert.True(disableTutorial.is3rdLevelTut);
        // Finishing writes TutorialRace as 1, which the replay below relies on.
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialRace"));
        Assert.True(Interactable(gm.brakeButton) && Interactable(gm.pauseButton));

        // On replay the start trigger is expected to be inactive, and the tutorial is expected to
        // count as done after 2.1 seconds of running.
        StartLevel(2);
        var again = Prop<EnableTutorials3rdLevel>();
        Frame();
        Assert.False(again.gameObject.activeSelf);
        Run(2.1f);
        Assert.True(disableTutorial.is3rdLevelTut);
    }

    [Fact]
    public void Brake_tutorial_weighs_the_bike_down_and_lets_it_go()
    {
        var gm = StartLevel(8);
        var body = Motorcycle_Controller.instance.body;
        var hurdle = Make("hurdle");
        hurdle.SetActive(false);
        // The hurdle starts inactive so the test can see the enable prop switch it on while the
        // brake tutorial is pending.
        var enable = Prop<BrakeTutorialEnable>(b => b.hurdles = new[] { hurdle });
        var training = Prop<Level8BrakeTraining>();
        var normal = Prop<SetWaitSizeBackTonrml>();
        var disable = Prop<BrakeTutorialDisable>();
        Frame();
        Assert.True(hurdle.activeSelf && enable.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialBrake"));

        EngineHost.Trigger(enable.gameObject, Rider());
        Assert.True(BrakeTutorialEnable.isBrakeTutorialEnable);
        Assert.True(gm.brakeTrainingLevelSeven.activeSelf);
        Assert.True(Interactable(gm.brakeButton) && !Interactable(gm.throttleButton));
        // The enable trigger weighs the body down to mass 15 and drag 2 and leaves only the brake
        // usable.
        Assert.Equal((15f, 2f), (body.mass, body.drag));
        Assert.Equal(0f, Time.timeScale);
        Assert.False(enable.gameObject.activeSelf);

        // The reset prop sets mass 2, drag 1 and angular drag 2.5. The training prop then sets
        // mass 10 and drag 5, and the disable prop brings mass back to 2.
        EngineHost.Trigger(normal.gameObject, Rider());
        Assert.Equal((2f, 1f, 2.5f), (body.mass, body.drag, body.angularDrag));
        EngineHost.Trigger(training.gameObject, Rider());
        Assert.Equal((10f, 5f), (body.mass, body.drag));

        EngineHost.Trigger(disable.gameObject, Rider());
        Assert.False(BrakeTutorialEnable.isBrakeTutorialEnable);
        Assert.False(gm.brakeTrainingLevelSeven.activeSelf);
        Assert.True(Interactable(gm.throttleButton));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(2f, body.mass);

        // On replay the level is expected to start with both the hurdle and the enable trigger
        // inactive.
        StartLevel(8);
        hurdle = Make("hurdle");
        enable = Prop<BrakeTutorialEnable>(b => b.hurdles = new[] { hurdle });
        Frame();
        Assert.False(hurdle.activeSelf || enable.gameObject.activeSelf);
    }

    [Fact]
    public void In_air_tutorial_on_level_3_walks_through_left_then_right()
    {
        var gm = StartLevel(3);
        var trigger = Prop<TutorialInAirLevel3Enabled>();
        Frame();
        Assert.True(trigger.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialLeftRight"));
        EngineHost.Trigger(trigger.gameObject, Rider());
        Assert.True(TutorialInAirLevel3Enabled.isInAir);
        Assert.True(gm.inAirTrainingLevelFour.activeSelf && Interactable(gm.leftButton) && !Interactable(gm.rightButton));
        Assert.Equal(0f, Time.timeScale);

        // The handler reacts to both press and release: true closes the panel and resumes, false
        // reopens it and pauses again.
        gm.isLeftdefine(true);
        Assert.False(gm.inAirTrainingLevelFour.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        gm.isLeftdefine(false);
        Assert.True(gm.inAirTrainingLevelFour.activeSelf);
        Assert.Equal(0f, Time.timeScale);

        // After a roll to 330 and one frame, the right-button step appears and isInAir is cleared.
        Flip(330);
        Frame();
        Assert.True(gm.inAirTrainingRightButtonLevelFour.activeSelf && Interactable(gm.rightButton) && !Interactable(gm.leftButton));
        Assert.False(TutorialInAirLevel3Enabled.isInAir);
        gm.isrightdefine(true);
        Assert.False(gm.inAirTrainingRightButtonLevelFour.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        gm.isrightdefine(false);
        Assert.True(gm.inAirTrainingRightButtonLevelFour.activeSelf);
        // Once the bike is near level at 10, pressing right unlocks left and jump and leaves the
        // game running.
        Flip(10);
        gm.isrightdefine(true);
        Assert.True(Interactable(gm.leftButton) && Interactable(gm.jumpButton));
        Assert.Equal(1f, Time.timeScale);
    }
}
