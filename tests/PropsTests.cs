/*
 * Exercises level props and the motorcycle's contact handlers. Each fact starts a level and builds
 * props with Prop or Make, setting fields in a callback. It fires triggers or collisions at them
 * with the rider or a wheel collider, then checks HUD buttons, body mass, object activity and
 * destruction. Destruction is checked with == null, which uses Unity's overloaded equality, so a
 * destroyed object compares equal to null while the C# reference is still held.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PropsTests : GameTest
{
    static bool Interactable(GameObject button) => button.GetComponent<Button>().interactable;
    /// <summary>
    /// Raises the prop's trigger with the given collider as the other party, the way an overlap
    /// would.
    /// </summary>
    static void Enter(MonoBehaviour prop, Collider other) => EngineHost.Trigger(prop.gameObject, other);

    [Fact]
    public void level_props_react_to_the_rider()
    {
        var gm = StartLevel(11);
        var mc = Motorcycle_Controller.instance;
        var rider = Rider();

        // HideControl reacts to a tyre-tagged collider and hides throttle, brake and jump.
        Enter(Prop<HideControl>(), ColliderTagged("tyre"));
        Assert.False(gm.throttleButton.activeSelf || gm.brakeButton.activeSelf || gm.jumpButton.activeSelf);
        Enter(Prop<ShowControls>(), rider);
        Assert.True(gm.throttleButton.activeSelf && gm.leftButton.activeSelf);
        Enter(Prop<DisableControls>(), rider);
        Assert.False(gm.HUDPanel.activeSelf);
        var wall = Make("wall");
        // EnableControls restores the HUD and hides the wall assigned to it.
        Enter(Prop<EnableControls>(p => p.colidessss = wall), rider);
        Assert.True(gm.HUDPanel.activeSelf);
        Assert.False(wall.activeSelf);

        // The hook must sit under a "Rope" child of "Heli" and carry the heliTakeAway tag. The
        // rear wheel leaving it hides the HUD, sets mass 50, makes the hook solid and starts the
        // helicopter animator. It also disables brake for under 0.6s.
        var heli = Make("Heli");
        var rope = new GameObject("Rope");
        rope.transform.SetParent(heli.transform);
        heli.AddComponent<Animator>().enabled = false;
        var hook = Scenes.Child(rope, "hook");
        hook.tag = "heliTakeAway";
        var hookCollider = hook.AddComponent<BoxCollider>();
        hookCollider.isTrigger = true;
        mc.rearWheel.SendMessage("OnTriggerExit", hookCollider);
        Assert.False(gm.HUDPanel.activeSelf);
        Assert.Equal(50f, mc.body.mass);
        Assert.False(hookCollider.isTrigger);
        Assert.True(heli.GetComponent<Animator>().enabled);
        Assert.False(Interactable(gm.brakeButton));
        Run(0.6f);
        Assert.True(Interactable(gm.brakeButton));

        var objss = Make("barrier");
        // Each of these props sets its own mass: 2 here and 10 for StopBikeHeree.
        Enter(Prop<EnabeleButtonsLevel11>(p => p.objss = objss), rider);
        Assert.True(gm.HUDPanel.activeSelf && gm.throttleButton.activeSelf);
        Assert.Equal(2f, mc.body.mass);
        Assert.False(objss.activeSelf);

        Enter(Prop<StopBikeHeree>(), rider);
        Assert.False(gm.throttleButton.activeSelf);
        Assert.Equal(10f, mc.body.mass);
        Enter(Prop<StabelePointts>(), rider);
        Assert.False(gm.jumpButton.activeSelf);

        // EnabeleAnimation disables its animator on start, which is why a frame runs first.
        // Entering it enables the animator and deactivates the prop.
        var anim = Make("anim").AddComponent<Animator>();
        var show = Prop<EnabeleAnimation>(p => p.anim = anim);
        Frame();
        Assert.False(anim.enabled);
        Enter(show, rider);
        Assert.True(anim.enabled);
        Assert.False(show.gameObject.activeSelf);

        // Leaving a Breakable object gives it a 1000-mass Rigidbody, and the object is destroyed
        // within 2.1s.
        var box = Make("box", "Breakable");
        var boxCollider = box.AddComponent<BoxCollider>();
        mc.rearWheel.SendMessage("OnTriggerExit", boxCollider);
        Assert.Equal(1000f, box.GetComponent<Rigidbody>().mass);
        Run(2.1f);
        Assert.True(box == null);

        var tnt = Make("tnt");
        var explosion = EngineHost.Prefab("Explosion");
        var door = Make("door");
        // The TNT prop hides the tnt, spawns an explosion clone and hides the door within 0.1s.
        Enter(Prop<EnabelTNT>(p => { p.tnt = tnt; p.explosion = explosion; p.objectToDes = door; }), rider);
        Assert.False(tnt.activeSelf);
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
        Run(0.1f);
        Assert.False(door.activeSelf);

        // Two entries yield a single splash, placed at the rider's x and z with y set to 0.
        var splashPoint = rider.transform.position;
        var water = Prop<waterTrigger>();
        Enter(water, rider);
        Enter(water, rider);
        var splashes = EngineHost.Objects.Where(o => o.name == "WaterSplash(Clone)").ToList();
        Assert.Single(splashes);
        Assert.Equal(new Vector3(splashPoint.x, 0, splashPoint.z), splashes[0].transform.position);

        // The "credits" event shows the loading panel and reaches MainMenu within 0.1s.
        Prop<EventManager>()._event("credits");
        Assert.True(gm.loading.activeSelf);
        Run(0.1f);
        Assert.Equal("MainMenu", SceneName);
    }

    [Fact]
    public void Wheel_contacts_punch_pads_balls_and_the_ground()
    {
        var gm = StartLevel(12);
        var mc = Motorcycle_Controller.instance;
        var pads = Make("pads");
        var pad = Scenes.Child(pads, "pad");
        pad.tag = "punch";
        pad.AddComponent<Animator>().enabled = false;
        var padCollider = pad.AddComponent<BoxCollider>();
        Scenes.Child(pads, "spring").AddComponent<Animator>().enabled = false;
        // The punch pad sets vertical speed to 70 * 285 * fixedDeltaTime, which is 399 for a 0.02
        // step, checked to two decimals. It starts both animators and disables the pad until
        // between 1.6 and 1.8 seconds. After 0.2s the controller is in punch override.
        EngineHost.Collide(mc.frontWheel.gameObject, padCollider);
        Assert.Equal(70 * 285 * Time.fixedDeltaTime, mc.body.velocity.y, 2);
        Assert.True(pad.GetComponent<Animator>().enabled && pads.transform.GetChild(1).GetComponent<Animator>().enabled);
        Assert.False(padCollider.enabled);
        Run(0.2f);
        Assert.True(mc.is_OverrideControlPunch);
        Run(1.4f);
        Assert.True(padCollider.enabled);
        Assert.False(pads.transform.GetChild(1).GetComponent<Animator>().enabled);

        // On level 6 the same pad gives (2400, 12000, 0) * fixedDeltaTime, which is (48, 240, 0)
        // for a 0.02 step.
        MainMenu.CurrentLevel = 6;
        mc.body.velocity = Vector3.zero;
        EngineHost.Collide(mc.frontWheel.gameObject, padCollider);
        Assert.Equal(new Vector3(60 * 40, 12000, 0) * Time.fixedDeltaTime, mc.body.velocity);

        var ball = Make("ball", "jumpingBall").AddComponent<BoxCollider>();
        EngineHost.Collide(mc.rearWheel.gameObject, ball);
        // After the ball hit, velocity is exactly (50, 150, 0) divided by the body's mass.
        Assert.Equal(new Vector3(50, 150, 0) / mc.body.mass, mc.body.velocity);

        // A DontFail contact disables that collider and plays its sound. RollingDrums only plays
        // its sound.
        var safe = Make("safe", "DontFail");
        var sound = safe.AddComponent<AudioSource>();
        EngineHost.Collide(mc.rearWheel.gameObject, safe.AddComponent<BoxCollider>());
        Assert.False(safe.GetComponent<BoxCollider>().enabled);
        Assert.True(sound.isPlaying);
        var drum = Make("drum", "RollingDrums");
        var drumSound = drum.AddComponent<AudioSource>();
        EngineHost.Collide(mc.rearWheel.gameObject, drum.AddComponent<BoxCollider>());
        Assert.True(drumSound.isPlaying);

        var ground = Level().Find("Ground").GetComponent<Collider>();
        // Both wheels leaving the ground sets inAir. A single wheel staying in contact sets
        // onGround again.
        mc.frontWheel.SendMessage("OnCollisionExit", new Collision(ground));
        mc.rearWheel.SendMessage("OnCollisionExit", new Collision(ground));
        Assert.True(mc.inAir && !mc.onGround);
        mc.rearWheel.SendMessage("OnCollisionStay", new Collision(ground));
        Assert.True(mc.onGround && !mc.inAir);
    }

    [Fact]
    public void Removal_explosive_and_animation_props()
    {
        StartLevel(4);
        var rider = Rider();
        var tyre = Motorcycle_Controller.instance.rearWheel.GetComponent<Collider>();
        // Only a destructable Destroyer is removed after DestroyAfter; the default one survives.
        var timed = Prop<Destroyer>(p => { p.isDestructable = true; p.DestroyAfter = 1f; });
        var kept = Prop<Destroyer>();
        var hidden = Make("hidden");
        var gone = Make("gone");
        Enter(Prop<DISABLEGAMEOBJECTS>(p => p.objectToHide = hidden), rider);
        Enter(Prop<DisableGameObjectLevel29>(p => p.objectToHide = gone), rider);
        var self = Prop<disableGameObject>();
        Enter(self, rider);
        Frame();
        // DisableGameObjectLevel29 destroys its target by the next frame. DISABLEGAMEOBJECTS and
        // disableGameObject destroy their target or themselves later, within 1.1s.
        Assert.True(gone == null);
        Assert.True(hidden != null && self != null);
        Run(1.1f);
        Assert.True(timed == null && hidden == null && self == null);
        Assert.True(kept != null);

        var plank = Prop<DisableColliderss>(p => p.gameObject.AddComponent<BoxCollider>());
        var bridge = Prop<Level8BridgeFalling>(p => { p.gameObject.AddComponent<BoxCollider>(); p.gameObject.AddComponent<Rigidbody>().useGravity = false; });
        var ice = Prop<ChangeMaterialwhenCollide>(p => { p.gameObject.AddComponent<MeshCollider>(); p.mat = new PhysicMaterial(); });
        Frame();
        EngineHost.Collide(plank.gameObject, rider);
        Assert.False(plank.GetComponent<BoxCollider>().enabled);
        // The bridge becomes a trigger and starts falling under gravity when the tyre touches it.
        EngineHost.Collide(bridge.gameObject, tyre);
        Assert.True(bridge.GetComponent<BoxCollider>().isTrigger && bridge.rig.useGravity);
        Enter(ice, rider);
        Assert.Same(ice.mat, ice.GetComponent<MeshCollider>().material);

        var explosion = EngineHost.Prefab("Blast");
        var bombTnt = Make("bombTnt");
        var bomb = Prop<Bombbb>(p => { p.tnt = bombTnt; p.explosion = explosion; });
        // The bomb ignores the rider and explodes only for the tyre. Its tnt is hidden within
        // 0.3s.
        Enter(bomb, rider);
        Frame();
        Assert.Null(GameObject.Find("Blast(Clone)"));
        Enter(bomb, tyre);
        Frame();
        Assert.NotNull(GameObject.Find("Blast(Clone)"));
        Run(0.3f);
        Assert.False(bombTnt.activeSelf);

        var death = Make("death");
        // The barrel hides the death collider on start. After a tyre entry, the barrel is
        // destroyed between 1.1 and 1.3 seconds, and the death collider is shown again.
        var barrel = Prop<TNTBombExplode>(p => { p.explosion = explosion; p.deathCollider = death; });
        Frame();
        Assert.False(death.activeSelf);
        Enter(barrel, tyre);
        Run(1.1f);
        Assert.True(barrel != null);
        Run(0.2f);
        Assert.True(barrel == null);
        Assert.True(death.activeSelf);

        var animator = Make("anim").AddComponent<Animator>();
        // With timeToEnable 0.5, the animator is still off at 0.4s and on by 0.6s, when the prop
        // deactivates itself.
        var later = Prop<EnabaleAnimationWithTime>(p => { p.anim = animator; p.timeToEnable = 0.5f; });
        Frame();
        Enter(later, rider);
        Run(0.4f);
        Assert.False(animator.enabled);
        Run(0.2f);
        Assert.True(animator.enabled);
        Assert.False(later.gameObject.activeSelf);

        var any = Make("any").AddComponent<Animator>();
        Enter(Prop<EnableAnimLevel3>(p => p.anim = any), tyre);
        Assert.True(any.enabled);
        var raft = Make("raft").AddComponent<Animator>();
        raft.enabled = false;
        var raftProp = Prop<enableRaftAnim>(p => p.anim = raft);
        // The raft prop ignores the tyre and starts only for the rider.
        Enter(raftProp, tyre);
        Assert.False(raft.enabled);
        Enter(raftProp, rider);
        Assert.True(raft.enabled);
        var crate = Make("crate", "Breakable").AddComponent<BoxCollider>();
        // EnabelAnimator gives an entering Breakable collider a Rigidbody.
        Enter(Prop<EnabelAnimator>(), crate);
        Assert.NotNull(crate.GetComponent<Rigidbody>());

        var seeSaw = Make("seeSaw").AddComponent<Animator>();
        var flyers = Enumerable.Range(0, 3).Select(i => Make("fly" + i)).ToArray();
        var saw = Prop<EnableSeeSaw>(p => { p.seeSaw = seeSaw; p.flyObjects = flyers; p.FinalObstacle = Make("final"); });
        Frame();
        Assert.False(seeSaw.enabled || flyers.Any(f => f.activeSelf) || saw.FinalObstacle.activeSelf);
        // The seesaw prop hides its targets on start. The static instance's function shows all of
        // them and starts the seesaw within 0.4s.
        EnableSeeSaw.ins.EnableSeeSawFunction();
        Run(0.4f);
        Assert.True(seeSaw.enabled && flyers.All(f => f.activeSelf) && saw.FinalObstacle.activeSelf);
    }

    [Fact]
    public void Wheel_torque_spins_until_a_panel_shows_and_stops_on_a_rigid_hit()
    {
        var gm = StartLevel(4);
        var wheel = Prop<torque>(p => { p.gameObject.AddComponent<Rigidbody>().maxAngularVelocity = 100; p.speed = 5; });
        var side = Prop<torque>(p => { p.gameObject.AddComponent<Rigidbody>().maxAngularVelocity = 100; p.speed = 5; p.isRight = true; });
        // After 0.2s, a default torque prop spins about negative z. An isRight prop spins about
        // negative x with X position and Y/Z rotation frozen.
        Run(0.2f);
        var rb = wheel.GetComponent<Rigidbody>();
        Assert.True(rb.angularVelocity.z < 0);
        Assert.True(side.GetComponent<Rigidbody>().angularVelocity.x < 0);
        Assert.Equal(RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ, side.GetComponent<Rigidbody>().constraints);
        // While the level-failed panel is shown, angular velocity stays exactly the same.
        gm.LevelFailedPanel.SetActive(true);
        var spin = rb.angularVelocity;
        Run(0.2f);
        Assert.Equal(spin, rb.angularVelocity);

        var rock = Make("rock", "rigid");
        // Hitting a "rigid" object zeroes speed and spin. It turns the rock's mesh collider
        // convex, adds a Rigidbody and retags the rock "Hurdle".
        EngineHost.Collide(wheel.gameObject, rock.AddComponent<MeshCollider>());
        Assert.Equal(0f, wheel.speed);
        Assert.Equal(Vector3.zero, rb.angularVelocity);
        Assert.True(rock.GetComponent<MeshCollider>().convex);
        Assert.NotNull(rock.GetComponent<Rigidbody>());
        Assert.Equal("Hurdle", rock.tag);
    }
}
