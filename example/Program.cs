// Plays the engine's part: builds each scene in code when a new one is loaded, with blank
// placeholders for art and sounds, and steps frames through one play from the loading screen to
// the complete panel, printing what the game did at each step.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Value of Host.loads whose scene was last built; starting at -1, below the 0 that Host.loads
    /// starts from, makes the first frame of Run build scene 0.
    /// </summary>
    static int built = -1;
    /// <summary>
    /// Panels made by Panel for the current scene only; cleared on each rebuild so that the shown
    /// list in Run names only this scene's panels.
    /// </summary>
    static readonly List<GameObject> panels = new List<GameObject>();
    /// <summary>
    /// Scripts that Main presses buttons on. menu and levels are set only when scene 1 is built,
    /// and the rest when any other scene above 0 is built, so each holds the latest scene's script
    /// of its kind.
    /// </summary>
    static Main_menu menu;
    static level_Selection levels;
    static fly bus;
    static CanvesScripts canvas;
    static Passengerscript passenger;
    static GameObject goal;

    public static void Main()
    {
        Run(14, "loading screen");
        // The tests expect scene 1 between 14.9 and 15.1 seconds, so the switch happens within
        // these two extra seconds.
        Run(2, "loading screen waited out");
        menu.Sound();
        Run(0.1f, "Sound clicked");
        menu.play();
        Run(0.1f, "Play clicked");
        // The tests expect level_1 to load scene 2, which Build lays out as the game scene.
        levels.level_1();
        Run(0.1f, "level 1 clicked");
        Run(3, "passenger walked to the bus");
        Console.WriteLine("passenger boarded: " + passenger.inBus + ", hidden: " + !passenger.gameObject.activeSelf);
        bus.Fly();
        Run(1.5f, "Fly held");
        Console.WriteLine("bus rising at " + bus.GetComponent<Rigidbody>().velocity.y + ", gravity " + bus.GetComponent<Rigidbody>().useGravity);
        bus.Fly2();
        Run(1, "Fly let go");
        canvas.pause();
        // With Time.timeScale at 0, as the tests expect pause to leave it, each frame adds nothing
        // to the clock, so this second moves no timer or WaitForSeconds.
        Run(1, "paused");
        canvas.resume();
        Run(0.1f, "resumed");
        // A made-up collision with the goal, whose tag is Levelcomplete. SendMessage hands it to
        // OnCollisionEnter on each script of the bus that has one, and the tests expect the
        // complete panel between 1.4 and 1.6 seconds later.
        bus.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = goal });
        Run(2, "Levelcomplete collision sent");
    }

    static void Run(float seconds, string step)
    {
        // Sixty frames per second of Run, and each frame's clock step is 1/60 times
        // Time.timeScale, so 14 seconds is 840 frames.
        for (int frame = 0; frame < seconds * 60; frame++)
        {
            // Application.LoadLevel empties the scene and bumps Host.loads, so checking before
            // each frame builds the new scene before any frame runs on the empty one.
            if (Host.loads != built)
            {
                built = Host.loads;
                panels.Clear();
                Build(Application.loadedLevel);
            }
            Host.Frame();
        }
        // Find sees only active objects, so outside the game scene these are null and print as
        // nothing.
        Text timer = GameObject.Find("Time")?.GetComponent<Text>();
        Slider fuel = GameObject.Find("Fuel")?.GetComponent<Slider>();
        Console.WriteLine("[" + step + "] scene " + Application.loadedLevel
            + "; shown: " + string.Join(", ", panels.Where(p => p.activeSelf).Select(p => p.name))
            + "; native ads: " + string.Join(", ", AdsManager.Instance.nativeOnScreen)
            + "; fuel " + fuel?.value + "; timer " + timer?.text
            + "; count " + PlayerPrefs.GetInt("count") + "; time scale " + Time.timeScale
            + "; volume " + AudioListener.volume);
    }

    static GameObject Panel(string name)
    {
        GameObject panel = new GameObject(name);
        // Hidden before any script is added, so AddComponent enables none of them; they get Awake
        // and OnEnable only when the panel is shown.
        panel.SetActive(false);
        panels.Add(panel);
        return panel;
    }

    static void Build(int level)
    {
        AudioClip click = new AudioClip { name = "button click" };
        if (level == 0)
        {
            new GameObject("Loading").AddComponent<LoadingScr>();
            return;
        }
        if (level == 1)
        {
            GameObject selection = Panel("level selection");
            levels = selection.AddComponent<level_Selection>();
            levels.btn_click = click;
            levels.loading_panel = Panel("level loading");
            levels.lockImages = Enumerable.Range(1, 10).Select(i => new GameObject("lock " + i)).ToArray();
            menu = new GameObject("Menu").AddComponent<Main_menu>();
            menu.Level_selection = selection;
            menu.quit = Panel("quit");
            menu.loading_panel = Panel("loading");
            menu.btn_click = click;
            menu.sound_img = new[] { new Sprite(), new Sprite() };
            menu.sound_btn = new GameObject("Sound");
            menu.sound_btn.AddComponent<Image>();
            return;
        }
        // Every scene index from 2 up is laid out as this same game scene. The tests tag the bus
        // Player in the same way for the passenger to find it, and the Rigidbody goes on first so
        // it exists when Play and fly are enabled inside AddComponent.
        GameObject player = new GameObject("Bus") { tag = "Player" };
        player.AddComponent<Rigidbody>();
        Play play = player.AddComponent<Play>();
        bus = player.AddComponent<fly>();
        new GameObject("Door1").transform.position = new Vector3(-2, 0, 0);
        new GameObject("Door2").transform.position = new Vector3(2, 0, 0);
        GameObject walker = new GameObject("Passenger");
        // At x -8 the passenger is about 6.1 from Door1 and 10.0 from Door2, and the same layout
        // in the tests is expected to send it to the nearer one, index 0.
        walker.transform.position = new Vector3(-8, 0, 1);
        walker.AddComponent<Animation>();
        passenger = walker.AddComponent<Passengerscript>();
        // Two empty slots; the tests use the same set-up and expect the passenger to head for a
        // door.
        passenger.busDoor = new Transform[2];
        passenger.speedMoving = 3;
        new GameObject("Wheel").AddComponent<WHEEL_ROTATE>();
        canvas = new GameObject("Canvas").AddComponent<CanvesScripts>();
        canvas.pause_panel = Panel("pause");
        canvas.pause_panel.AddComponent<paused_add>();
        canvas.pause_panel.AddComponent<audio_on_off>();
        play.Levelcomplete = Panel("complete");
        play.Levelcomplete.AddComponent<Complete_add>();
        play.Gameover = Panel("game over");
        play.Gameover.AddComponent<Failed_add>();
        play.Fly_button = Panel("fly button");
        bus.Fuel_faild = Panel("fuel failed");
        bus.sound = new AudioClip { name = "fuel empty" };
        bus.life = new GameObject("Fuel").AddComponent<Slider>();
        Timer1 timer = new GameObject("Timer").AddComponent<Timer1>();
        timer.game_over = play.Gameover;
        timer.time = new GameObject("Time").AddComponent<Text>();
        // Carries no scripts; it serves only as the other object in the made-up collision in Main.
        goal = new GameObject("Goal") { tag = "Levelcomplete" };
    }
}
