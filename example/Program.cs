/*
 * The start: does the engine's part for one session of the game. It registers the scenes, loads
 * scene 0 and plays as a player would: the splash passes, the garage's first bike is selected,
 * level 1 is started from level selection, ridden with the Up arrow and the throttle button past a
 * checkpoint to the finish, and "Home" returns to the menu. It prints each scene as it loads and
 * the figures that change, and exits non-zero if a script logged an exception.
 */
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static int Main()
    {
        Scenes.Register();
        UniAndroidPermission.StorageGranted = true;
        Console.WriteLine("Storage permitted; loading scene 0");
        EngineHost.Log.Clear();
        EngineHost.SceneLoaded += name => Console.WriteLine($"Scene loaded: {name}");
        EngineHost.LoadScene(0);
        Until(() => Scene == "MainMenu", 10);

        EngineHost.Run(4.5f);
        var menu = MainMenu.Instance;
        Console.WriteLine($"Menu: coins {menu.Totalcoinstxt1.text}, Levels {PlayerPrefs.GetInt("Levels")}, weekly reward shown: {menu.weeklyRewardPanel.activeSelf}");
        menu.CloseDailyReward();
        EngineHost.Run(0.5f);

        menu.buttonsargs("play");
        EngineHost.Run(1f);
        menu.buttonsargs("select");
        Console.WriteLine($"Garage: bike {MainMenu.CurrentBike} selected");

        var modes = UnityEngine.Object.FindObjectOfType<ModeSelection>();
        modes.Mode(1);
        modes.Selct();
        UnityEngine.Object.FindObjectOfType<LevelSelection>().levNumberrr(1);
        Console.WriteLine($"Level selection: level {MainMenu.CurrentLevel}");
        Until(() => Scene == "Game", 5);

        EngineHost.Frame();
        var gm = GameManager.instance;
        var bike = gm.playerBike;
        var rider = bike.GetComponentInChildren<BodyTrigger>();
        var level = GameObject.FindGameObjectWithTag("Complete").transform.parent;
        var checkpoints = level.GetChild(0);
        EngineHost.Press(KeyCode.UpArrow);
        gm.isThrottledefine(true);
        int reached = 0;
        float start = bike.transform.position.x;
        while (!BodyTrigger.finish && !EngineHost.QuitRequested)
        {
            // The engine's solver would move the bike; here it rolls on at 30 m/s while the throttle is held.
            bike.transform.position += Vector3.right * 30f * Time.deltaTime;
            float travelled = bike.transform.position.x - start;
            if (reached < 1 && travelled >= Scenes.CheckpointX[0])
            {
                reached = 1;
                EngineHost.Trigger(checkpoints.GetChild(0).gameObject, rider.GetComponent<Collider>());
                Console.WriteLine($"Checkpoint {Checkpoint.lastCheckPoint} passed at {gm.currentTimeText.text}");
            }
            if (travelled >= Scenes.FinishX)
                EngineHost.Trigger(rider.gameObject, level.Find("Finish").GetComponent<Collider>());
            EngineHost.Frame();
        }
        EngineHost.Release(KeyCode.UpArrow);
        gm.isThrottledefine(false);
        Console.WriteLine($"Finish reached at {gm.currentTimeText.text}");

        EngineHost.Run(7f);
        Console.WriteLine($"Level complete: total {gm.totalText.text}, coins {PlayerPrefs.GetInt("Coins")}, Levels {PlayerPrefs.GetInt("Levels")}, " +
                          $"stars {GameManager.star} (Star1 {PlayerPrefs.GetInt("Star1")}), flips {gm.front_flips} front / {gm.back_flips} back, time {gm.totalTimeText.text}");

        gm.Buttonsargs("Home");
        Until(() => Scene == "MainMenu", 2);
        EngineHost.Run(3.5f);
        Console.WriteLine($"Back in the menu: coins {MainMenu.Instance.Totalcoinstxt1.text}, level locks hidden {MainMenu.Instance.lockButtons.Count(l => !l.activeSelf)}");

        foreach (var e in EngineHost.Errors) Console.Error.WriteLine("Logged: " + e);
        var exceptions = EngineHost.Exceptions.ToList();
        Console.WriteLine(exceptions.Count == 0 ? "Session ended with no exception logged" : $"{exceptions.Count} exception(s) logged");
        return exceptions.Count == 0 ? 0 : 1;
    }

    static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    static void Until(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += 1f / 60f) EngineHost.Frame();
        if (!done()) throw new TimeoutException("The scene did not change in time");
    }
}
