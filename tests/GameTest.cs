/*
 * What every test shares: a fresh engine stand-in, SDK, saved preferences and script statics,
 * the example's scenes, and the check that no script logged an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    /// <summary>
    /// Holds every writable static field in the game assembly, captured once by the first test
    /// constructed and reused by all later ones.
    /// </summary>
    static Dictionary<FieldInfo, object> initialStatics;

    protected GameTest()
    {
        // Constants, readonly fields and auto-property backing fields (names containing k__) are
        // left out, so only plain writable statics are captured and restored.
        var fields = typeof(GameManager).Assembly.GetTypes()
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsLiteral && !f.IsInitOnly && !f.Name.Contains("k__"));
        // ??= makes the capture happen once, so it holds the values as they were before any test
        // ran.
        initialStatics ??= fields.ToDictionary(f => f, f => f.GetValue(null));
        // Each test writes those values back, so statics such as star counts or respawn flags set
        // by one test do not leak into the next. Test parallelization is off because all tests
        // share these statics.
        foreach (var pair in initialStatics) pair.Key.SetValue(null, pair.Value);
        EngineHost.Reset();
        ASCSDKInterface.Reset();
        UniAndroidPermission.StorageGranted = false;
        Scenes.Register();
    }

    public void Dispose()
    {
        // The exception list is copied before Reset, and Reset runs before the assertion, so the
        // next test starts from a reset host even when this one fails.
        var exceptions = EngineHost.Exceptions.ToList();
        EngineHost.Reset();
        Assert.Empty(exceptions);
    }

    protected static void Run(float seconds) => EngineHost.Run(seconds);
    protected static void Frame() => EngineHost.Frame();
    protected static string SceneName => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    protected static MainMenu StartMenu(float seconds = 0.1f)
    {
        // Scene 2 is the menu scene.
        EngineHost.LoadScene(2);
        Run(seconds);
        return MainMenu.Instance;
    }

    /// <summary>
    /// Sets the menu's static level and bike, loads scene 3, and runs two frames so the level and
    /// bike are placed before GameManager.instance is read.
    /// </summary>
    protected static GameManager StartLevel(int level, int bike = 0)
    {
        MainMenu.CurrentLevel = level;
        MainMenu.CurrentBike = bike;
        EngineHost.LoadScene(3);
        Frame();
        Frame();
        return GameManager.instance;
    }

    /// <summary>Turns the bike's body over the top (215°) and on to <paramref name="endAngle"/>, a frame each: a flip.</summary>
    protected static void Flip(float endAngle)
    {
        var body = Motorcycle_Controller.instance.body.transform;
        body.rotation = Quaternion.Euler(0, 0, 215);
        Frame();
        body.rotation = Quaternion.Euler(0, 0, endAngle);
        Frame();
    }
    protected static Collider Rider() => GameManager.instance.playerBike.GetComponentInChildren<BodyTrigger>().GetComponent<Collider>();
    /// <summary>
    /// The level root is the parent of the object tagged Complete.
    /// </summary>
    protected static Transform Level() => GameObject.FindGameObjectWithTag("Complete").transform.parent;
    /// <summary>
    /// cp is 1-based: checkpoint n is child n − 1 of the level's first child.
    /// </summary>
    protected static GameObject CheckpointObject(int cp) => Level().GetChild(0).GetChild(cp - 1).gameObject;
    protected static void ReachCheckpoint(int cp) => EngineHost.Trigger(CheckpointObject(cp), Rider());
    /// <summary>
    /// Unlike checkpoints, the finish is sent with the rider as the trigger owner and the finish
    /// collider as the other collider.
    /// </summary>
    protected static void ReachFinish() => EngineHost.Trigger(Rider().gameObject, Level().Find("Finish").GetComponent<Collider>());
    /// <summary>
    /// A crash is a collision between the rider and the level's Ground.
    /// </summary>
    protected static void Crash() => EngineHost.Collide(Rider().gameObject, Level().Find("Ground").GetComponent<Collider>());

    /// <summary>A level prop: a new object with <typeparamref name="T"/>, set up as the level's scene sets it.</summary>
    protected static T Prop<T>(Action<T> setup = null) where T : MonoBehaviour
    {
        T c = null;
        // Creation and setup happen together inside one EngineHost.Build call, and the component
        // is returned through the captured variable.
        EngineHost.Build(() => { c = new GameObject(typeof(T).Name).AddComponent<T>(); setup?.Invoke(c); });
        return c;
    }

    /// <summary>"Retry", then the frames until the reloaded level's bike has started.</summary>
    protected static GameManager Retry(GameManager gm)
    {
        gm.Buttonsargs("Retry");
        Frame();
        Frame();
        Frame();
        return GameManager.instance;
    }

    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
    protected static GameObject Make(string name, string tag = "Untagged")
    {
        GameObject g = null;
        EngineHost.Build(() => g = new GameObject(name) { tag = tag });
        return g;
    }
    protected static Collider ColliderTagged(string tag)
    {
        // Built without EngineHost.Build, unlike Make and Prop. It serves as a collider of the
        // given tag, as in the tyre check in LevelTests.
        var g = new GameObject(tag) { tag = tag };
        return g.AddComponent<BoxCollider>();
    }
}
