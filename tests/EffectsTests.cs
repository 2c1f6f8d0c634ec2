/*
 * Checks the small effect and shader helper scripts after one simulated second: spinning, random
 * direction, translation, orbiting a center, removal of a childless object, particle emission
 * restarting, texture scrolling, the camera depth mode, a shader time global and looking at a
 * target. All objects are built in one EngineHost.Build call, so they start together before
 * Run(1f). LinkTests checks that the link methods open their addresses in call order.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectsTests : GameTest
{
    [Fact]
    public void effects_move_spin_scroll_and_clean_up()
    {
        GameObject spinner = null, empty = null, dir = null, mover = null, orbit = null, center = null, fx = null, scroller = null, cam = null, looker = null;
        EngineHost.Build(() =>
        {
            spinner = new GameObject("spinner");
            // The rotation is 90 degrees per second on y, so after one second y lies between 89
            // and 91.
            spinner.AddComponent<CFX_AutoRotate>().rotation = new Vector3(0, 90, 0);
            empty = new GameObject("burst");
            empty.AddComponent<CFX_AutodestructWhenNoChildren>();
            dir = new GameObject("dir");
            var random = dir.AddComponent<CFX_Demo_RandomDir>();
            random.min = new Vector3(0, 10, 0);
            random.max = new Vector3(0, 20, 0);
            mover = new GameObject("mover");
            var translate = mover.AddComponent<CFX_Demo_RandomDirectionTranslate>();
            // The test expects a zero axis to leave baseDir unchanged: speed 2 for one second puts
            // x near 2.
            translate.axis = Vector3.zero;
            translate.baseDir = Vector3.right;
            translate.speed = 2;
            center = new GameObject("center");
            orbit = new GameObject("orbit");
            // The orbit starts 10 units from the center and must keep that radius while moving off
            // the x axis, so z is no longer 0.
            orbit.transform.position = new Vector3(10, 0, 0);
            orbit.AddComponent<CFX_Demo_RotateCamera>().rotationCenter = center.transform;
            fx = new GameObject("fx");
            fx.AddComponent<ParticleSystem>();
            // The child system is parented before the thread-fix script is added. Parent emission
            // is off right after building and on after a second, and by then the child is playing.
            new GameObject("spark").transform.SetParent(fx.transform);
            fx.transform.GetChild(0).gameObject.AddComponent<ParticleSystem>();
            fx.AddComponent<CFX_ShurikenThreadFix>();
            scroller = new GameObject("water");
            scroller.AddComponent<Renderer>();
            scroller.AddComponent<ScrollUV>();
            cam = new GameObject("cam");
            cam.AddComponent<Camera>();
            cam.AddComponent<TCP2_CameraDepth>();
            cam.AddComponent<TCP2_ShaderUpdateUnityTime>();
            looker = new GameObject("looker");
            looker.AddComponent<LookAtPlane>().heli = center.transform;
            looker.transform.position = new Vector3(0, 0, -5);
        });

        Assert.False(fx.GetComponent<ParticleSystem>().enableEmission);
        Run(1f);

        Assert.InRange(spinner.transform.eulerAngles.y, 89f, 91f);
        Assert.True(empty == null);
        Assert.InRange(dir.transform.eulerAngles.y, 10f, 20f);
        Assert.InRange(mover.transform.position.x, 1.9f, 2.1f);
        Assert.InRange(Vector3.Distance(orbit.transform.position, center.transform.position), 9.99f, 10.01f);
        Assert.NotEqual(0f, orbit.transform.position.z);
        Assert.True(fx.GetComponent<ParticleSystem>().enableEmission);
        Assert.True(fx.transform.GetChild(0).GetComponent<ParticleSystem>().isPlaying);
        // The scroll is expected to reach an x offset near 0.5 after one second.
        Assert.InRange(scroller.GetComponent<Renderer>().material.mainTextureOffset.x, 0.49f, 0.51f);
        Assert.Equal(DepthTextureMode.Depth, cam.GetComponent<Camera>().depthTextureMode);
        // The global is compared with Time.time exactly, so it must have been written on the last
        // frame run.
        Assert.Equal(Time.time, Shader.globals["unityTime"]);
        // The looker at z = −5 faces the center at the origin, so its forward points along +z.
        Assert.InRange(looker.transform.forward.z, 0.99f, 1.01f);
    }
}

public class LinkTests : GameTest
{
    [Fact]
    public void game_links_open_their_addresses()
    {
        var gm = StartLevel(4);
        gm.GameLinks("https://store.example/apps/details?id=com.example.cross");
        gm.Privacy();
        gm.FBPage();
        gm.RateUsFunction();
        // Only the first three opened addresses are compared exactly. The fourth, from
        // RateUsFunction, is checked only for its store host.
        Assert.Equal(new[] { "https://store.example/apps/details?id=com.example.cross", "http://www.studio.example/home/privacypolicy", "" },
            Application.OpenedUrls.Take(3));
        Assert.Contains("play.google.com", Application.OpenedUrls[3]);
        Assert.Equal(1, PlayerPrefs.GetInt("RateusDone"));
    }
}
