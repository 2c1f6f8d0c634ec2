/*
 * Drives a level through simulated frames and checks the camera scripts: shake components move the
 * shaken camera's local position and settle back to exactly zero, trigger props change the follow
 * camera's height, distance and field of view, and after a crash the camera turns to face a look
 * target. Each test loads level 4 with StartLevel, adds props with Prop, then advances time with
 * Run or Frame and reads positions back. The shake checks compare against Vector3.zero, so any
 * offset left after a shake ends fails them.
 */
using EZCameraShake;
using UnityEngine;
using Xunit;

public class CameraTests : GameTest
{
    static Transform ShakenCamera() => CameraShaker.Instance.transform;

    [Fact]
    public void camera_shakes_on_a_key_a_trigger_and_by_distance()
    {
        StartLevel(4);
        var cam = ShakenCamera();
        Assert.Equal(Vector3.zero, cam.localPosition);
        // A FadeOutTime of 1 is why one more second after the 0.3 s check is enough for both
        // position and rotation to be back at zero.
        Prop<ShakeOnKeyPress>(p => p.FadeOutTime = 1);
        // One frame runs between adding the prop and pressing the key, so the press lands on a
        // frame where the prop is already live.
        Frame();
        EngineHost.Press(KeyCode.LeftShift);
        Run(0.3f);
        Assert.NotEqual(Vector3.zero, cam.localPosition);
        Run(1f);
        Assert.Equal(Vector3.zero, cam.localPosition);
        Assert.Equal(Vector3.zero, cam.localEulerAngles);

        var zone = Prop<ShakeOnTrigger>();
        Run(0.5f);
        Assert.Equal(Vector3.zero, cam.localPosition);
        // Two entries show the zone shakes again after a full exit cycle. The shake is still
        // running 2 s after the exit and has settled 1.1 s later, so it ends between 3.2 s and 4.3
        // s after the entry.
        for (int entry = 0; entry < 2; entry++)
        {
            EngineHost.Trigger(zone.gameObject, Rider());
            Run(1.2f);
            Assert.NotEqual(Vector3.zero, cam.localPosition);
            EngineHost.TriggerExit(zone.gameObject, Rider());
            Run(2f);
            Assert.NotEqual(Vector3.zero, cam.localPosition);
            Run(1.1f);
            Assert.Equal(Vector3.zero, cam.localPosition);
        }

        var tree = Make("tree");
        // The tree is the prop's Player. At x = 1000 it is far outside the 10-unit Distance, so
        // there is no shake. Moved to 4 units from the prop, it is inside, and the camera shakes
        // within 0.2 s.
        tree.transform.position = new Vector3(1000, 0, 0);
        var near = Prop<ShakeByDistance>(p => { p.Player = tree; p.Distance = 10; });
        Run(0.5f);
        Assert.Equal(Vector3.zero, cam.localPosition);
        tree.transform.position = near.transform.position + Vector3.right * 4;
        Run(0.2f);
        Assert.NotEqual(Vector3.zero, cam.localPosition);
    }

    [Fact]
    public void Camera_follow_zoom_angle_and_crash_look()
    {
        var gm = StartLevel(4);
        var follow = SmoothFollow.ins;
        var target = Motorcycle_Controller.instance.body.transform;
        Run(3f);
        // After 3 s the follow camera sits distance behind the body on z and height above it on y.
        // The y check uses one decimal place only.
        Assert.Equal(target.position.z - follow.distance, follow.transform.position.z, 2);
        Assert.Equal(target.position.y + follow.height, follow.transform.position.y, 1);
        Assert.False(follow.GetComponent<Camera>().enabled);
        var rider = Rider();

        GameObject Trigger<T>() where T : MonoBehaviour => Prop<T>().gameObject;
        EngineHost.Trigger(Trigger<CameraAngleChanger>(), rider);
        Assert.Equal(10f, follow.height);
        EngineHost.Trigger(Trigger<CameraAngleChangeNormal>(), rider);
        Assert.Equal(3f, follow.height);
        EngineHost.Trigger(Trigger<MaximizeeDistance>(), rider);
        Run(1.5f);
        // The expected distance after the maximize trigger works out to 10 + 0.1 + 19 × 0.11 =
        // 12.19. The minimize trigger brings it back to 10.1, with height at 4.
        Assert.Equal(10f + 0.1f + 19 * 0.11f, follow.distance, 3);
        EngineHost.Trigger(Trigger<MinimizeDistance>(), rider);
        Run(1.5f);
        Assert.Equal(10.1f, follow.distance, 3);
        Assert.Equal(4f, follow.height);
        EngineHost.Trigger(Trigger<ZoomOutDistance>(), rider);
        Run(3f);
        Assert.True(follow.distance >= 15);
        EngineHost.Trigger(Trigger<zoomInDistance>(), rider);
        Run(3f);
        Assert.InRange(follow.distance, 10.8f, 11f);
        // The field of view is set to 50 first so the zoom checks start from a known value. The
        // last zoom-out repeats the first to show it still works after a zoom-in.
        follow.childCamera.fieldOfView = 50;
        EngineHost.Trigger(Trigger<ZoomOutFieldOfViewDistance>(), rider);
        Run(30f);
        Assert.True(follow.childCamera.fieldOfView >= 60);
        EngineHost.Trigger(Trigger<ZoomInFieldOfViewDistance>(), rider);
        Run(10f);
        Assert.InRange(follow.childCamera.fieldOfView, 50f, 55f);
        EngineHost.Trigger(Trigger<ZoomOutFieldOfViewDistance>(), rider);
        Run(30f);
        Assert.True(follow.childCamera.fieldOfView >= 60);

        Crash();
        // The look target is the first child of the bike's last child. It is moved 3 units on z so
        // that a camera keeping its old heading fails the dot check, which needs the view within
        // about 2.5 degrees of the target.
        var look = target.parent.GetChild(target.parent.childCount - 1).GetChild(0);
        look.position += new Vector3(0, 0, 3);
        Frame();
        var toLook = (look.position - follow.transform.position).normalized;
        Assert.True(Vector3.Dot(follow.transform.forward, toLook) > 0.999f);
    }

    [Fact]
    public void Camera_enabler_and_the_animation_stopper()
    {
        var gm = StartLevel(4);
        var inner = gm.cam;
        var animator = Make("intro").AddComponent<Animator>();
        var enabler = Prop<CameraaaaEnabler>(p => p.animms = animator);
        Frame();
        // Before the enabler is used, both the inner game camera and the intro animator must be
        // off. EnebalerMainCamera turns both on and hides the enabler's own object.
        Assert.False(inner.enabled || animator.enabled);
        enabler.EnebalerMainCamera();
        Assert.True(inner.enabled && animator.enabled);
        Assert.False(enabler.gameObject.activeSelf);

        var stopper = Prop<DisableAnimation>(p => p.anim = Make("crane").AddComponent<Animator>());
        Frame();
        Assert.True(stopper.anim.enabled);
        EngineHost.Trigger(stopper.gameObject, Rider());
        Assert.False(stopper.anim.enabled);
        Assert.False(gm.mainCamera.activeSelf);

        // With isRespawn set, the reloaded level skips the intro: after one frame the camera is on
        // and the enabler has hidden itself without being called.
        GameManager.isRespawn = true;
        gm = StartLevel(4);
        enabler = Prop<CameraaaaEnabler>(p => p.animms = Make("intro").AddComponent<Animator>());
        Frame();
        Assert.True(gm.cam.enabled);
        Assert.False(enabler.gameObject.activeSelf);
    }
}
