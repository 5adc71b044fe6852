// One short test a job of shared/JOBS.md, through the scripts as the engine runs them, then the
// rules those jobs rest on. The scripts share static state, so the tests run one at a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// The shared singleton; its lists outlive each test, so the constructor clears them.
    /// </summary>
    readonly AdsManager ads = AdsManager.Instance;
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance per test, so this runs before each one and resets every static
    /// that the scripts and stubs keep. LoadLevel(0) swaps in an empty scene, so an earlier test's
    /// objects drop out of Find and their coroutines are removed at the next frame.
    /// </summary>
    public JobTests()
    {
        Application.LoadLevel(0);
        Time.timeScale = 1;
        PlayerPrefs.DeleteAll();
        AudioListener.volume = 1;
        AudioListener.pause = false;
        RCCCarControllerV2.steering = true;
        level_Selection.level_no = 0;
        ads.asked.Clear();
        ads.nativeOnScreen.Clear();
        // From here on, each printed line lands in output for the tests to read, including the
        // stubs' sound, URL and quit messages.
        Console.SetOut(output);
    }

    /// <summary>
    /// Like the example's Run but with no scene building: each test lays out its own objects, and a
    /// level load inside a test leaves an empty scene.
    /// </summary>
    static void Run(float seconds)
    {
        for (int frame = 0; frame < seconds * 60; frame++)
        {
            Host.Frame();
        }
    }

    /// <summary>
    /// Inactive from the start, so scripts added later wait for SetActive(true) to get Awake and
    /// OnEnable, as a hidden panel in the game would.
    /// </summary>
    static GameObject Hidden()
    {
        GameObject panel = new GameObject("panel");
        panel.SetActive(false);
        return panel;
    }

    /// <summary>
    /// A new active object, so the script's Awake and OnEnable run inside AddComponent, while its
    /// Start waits for the next Host.Frame.
    /// </summary>
    static T Make<T>() where T : Component, new()
    {
        return new GameObject("object").AddComponent<T>();
    }

    /// <summary>
    /// The state expected whenever play stops on a panel: the panel shown, steering off and the
    /// clock frozen.
    /// </summary>
    static void AssertStopped(GameObject panel)
    {
        Assert.True(panel.activeSelf);
        Assert.False(RCCCarControllerV2.steering);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void LoadingScreenShowsLargeAdsThenOpensMenuAfter15Seconds()
    {
        // A small ad is already on screen. By 14.9 seconds only the two large ones are expected,
        // so the small one must be gone by then.
        ads.ShownativeaddsmallTopCentre();
        Make<LoadingScr>();
        // 894 frames make 14.9 seconds; 0.2 more seconds reach 15.1, past the 15-second switch to
        // scene 1.
        Run(14.9f);
        Assert.Equal(new[] { "LargeTopLeft", "LargeTopRight" }, ads.nativeOnScreen);
        Assert.Equal(0, Application.loadedLevel);
        Run(0.2f);
        Assert.Equal((1, "ShowInterstitial"), (Application.loadedLevel, ads.asked.Last()));
    }

    static Main_menu Menu()
    {
        Main_menu menu = Make<Main_menu>();
        menu.quit = Hidden();
        menu.Level_selection = Hidden();
        menu.sound_img = new[] { new Sprite(), new Sprite() };
        menu.sound_btn = new GameObject("sound");
        menu.sound_btn.AddComponent<Image>();
        return menu;
    }

    [Fact]
    public void MenuStartResetsTimeAndKeepsOnlyLargeTopLeftAd()
    {
        // Time is stopped and two ads are shown before the menu exists. The one frame runs the
        // menu's Start, after which time is expected back at 1 with only LargeTopLeft left.
        Time.timeScale = 0;
        ads.ShownativeaddLargeTopRight();
        ads.ShownativeaddsmallTopLeft();
        Menu();
        Host.Frame();
        Assert.Equal((1f, "LargeTopLeft"), (Time.timeScale, ads.nativeOnScreen.Single()));
    }

    [Fact]
    public void MenuPlayShowsLevelSelectionWithSmallAds()
    {
        Main_menu menu = Menu();
        ads.ShownativeaddLargeTopLeft();
        // No frame is stepped here, so the menu's Start does not run; the large ad is expected to
        // be swapped for the two small ones.
        menu.play();
        Assert.Contains("Sound played", output.ToString());
        Assert.True(menu.Level_selection.activeSelf);
        Assert.Equal(new[] { "SmallTopRight", "SmallTopLeft" }, ads.nativeOnScreen);
    }

    [Fact]
    public void MenuMoreAndRateUsOpenTheirUrls()
    {
        Main_menu menu = Menu();
        menu.more();
        menu.Rate_us();
        // Menu() sets no click clip, so each sound line stops after the colon; each button is
        // expected to sound before opening its link.
        Assert.Equal("Sound played: \nOpened URL: https://store.example/developer?id=Example%20Studio&hl=en\n"
            + "Sound played: \nOpened URL: \n", output.ToString());
    }

    [Fact]
    public void MenuSoundMutesAndUnmutesInTurn()
    {
        Main_menu menu = Menu();
        Image button = menu.sound_btn.GetComponent<Image>();
        // volume starts at 1 from the constructor. The first press is expected to give 0 and
        // sprite 1, and the second to give 1 and sprite 0.
        menu.Sound();
        Assert.Equal((0f, menu.sound_img[1]), (AudioListener.volume, button.sprite));
        menu.Sound();
        Assert.Equal((1f, menu.sound_img[0]), (AudioListener.volume, button.sprite));
    }

    [Fact]
    public void OnlyFirstEscapeShowsQuitPanelAndYesQuitsAndNoReloads()
    {
        Main_menu menu = Menu();
        // Host.Frame clears pressed keys at its end, so each Escape lasts one frame and must be
        // pressed again.
        Host.Press(KeyCode.Escape);
        Host.Frame();
        Assert.True(menu.quit.activeSelf);
        menu.quit.SetActive(false);
        // With the quit panel hidden by hand, a second Escape is expected to leave it hidden and
        // to ask for no second rewarded video.
        Host.Press(KeyCode.Escape);
        Host.Frame();
        Assert.False(menu.quit.activeSelf);
        Assert.Single(ads.asked, "ShowApLovinRewardedVideo");
        menu.yes();
        Assert.EndsWith("Application quit\n", output.ToString());
        // Loading scene 1 first makes the reload by no visible as loadedLevel going back to 0; the
        // menu's methods can still be called after its scene is gone.
        Application.LoadLevel(1);
        menu.no();
        Assert.Equal(0, Application.loadedLevel);
    }

    static level_Selection Levels()
    {
        level_Selection levels = Make<level_Selection>();
        levels.loading_panel = Hidden();
        levels.lockImages = Enumerable.Range(1, 10).Select(i => new GameObject("lock")).ToArray();
        return levels;
    }

    [Fact]
    public void LevelSelectionHidesLocksOfOpenedLevels()
    {
        // count 3 is expected to hide locks 1 to 3 and leave lock 4 shown.
        PlayerPrefs.SetInt("count", 3);
        level_Selection levels = Levels();
        Host.Frame();
        Assert.Equal(new[] { false, false, false, true }, levels.lockImages.Take(4).Select(l => l.activeSelf));
    }

    [Fact]
    public void LevelButtonsOpenTheirLevelsScene()
    {
        for (int level = 1; level <= 10; level++)
        {
            // Fresh objects each round, since the previous level button replaced the scene; the
            // reflected call reaches level_1 to level_10 by name.
            level_Selection levels = Levels();
            typeof(level_Selection).GetMethod("level_" + level).Invoke(levels, null);
            // Level n is expected to set level_no to n, load scene n + 1 and show the loading
            // panel; for example, level 10 loads scene 11.
            Assert.Equal((level, level + 1, true), (level_Selection.level_no, Application.loadedLevel, levels.loading_panel.activeSelf));
        }
        // Ten click sounds, one per button: splitting on the phrase gives one more piece than it
        // has matches.
        Assert.Equal(10, output.ToString().Split("Sound played").Length - 1);
    }

    [Fact]
    public void LevelSelectionBackOpensMenuWithItsAds()
    {
        ads.ShownativeaddsmallTopRight();
        // Expected to load the menu scene 1, replace the small ad with LargeTopLeft and ask for an
        // AppLovin ad.
        Levels().Back();
        Assert.Equal((1, "LargeTopLeft"), (Application.loadedLevel, ads.nativeOnScreen.Single()));
        Assert.Contains("ShowAppLovin", ads.asked);
    }

    /// <summary>
    /// Makes a Play and at once hands it a collision with a new object tagged collidesWith; with no
    /// argument that tag is null, not Untagged.
    /// </summary>
    static Play Bus(string collidesWith = null)
    {
        Play bus = Make<Play>();
        bus.Fly_button = Hidden();
        bus.Gameover = Hidden();
        bus.Levelcomplete = Hidden();
        bus.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("x") { tag = collidesWith } });
        return bus;
    }

    [Fact]
    public void LevelArrivalAsksForInterstitialThenLeavesSmallTopCentreAd()
    {
        ads.ShownativeaddLargeTopLeft();
        ads.ShownativeaddsmallTopLeft();
        Bus();
        // Indices 0 and 1 are this test's own two shows, so index 2 is the first ad asked for
        // after the bus was made, before any frame; one frame later only SmallTopCentre is
        // expected on screen.
        Assert.Equal("ShowInterstitial", ads.asked[2]);
        Host.Frame();
        Assert.Equal("SmallTopCentre", ads.nativeOnScreen.Single());
    }

    [Fact]
    public void FlyCubeShowsFlyButton()
    {
        Play bus = Bus();
        Collider other = Make<Collider>();
        // The collider's object is Untagged here, so no fly button is expected; with the flycube
        // tag the second send is expected to show it.
        bus.gameObject.SendMessage("OnTriggerEnter", other);
        Assert.False(bus.Fly_button.activeSelf);
        other.gameObject.tag = "flycube";
        bus.gameObject.SendMessage("OnTriggerEnter", other);
        Assert.True(bus.Fly_button.activeSelf);
    }

    [Fact]
    public void LevelCompleteShowsPanelAfterDelayAndSavesCount()
    {
        // Scene 3 with count 2: the panel is expected between 1.4 and 1.6 seconds after the
        // collision, with count raised to 3.
        Application.LoadLevel(3);
        PlayerPrefs.SetInt("count", 2);
        Play bus = Bus("Levelcomplete");
        Run(1.4f);
        Assert.False(bus.Levelcomplete.activeSelf);
        Run(0.2f);
        AssertStopped(bus.Levelcomplete);
        Assert.Equal(3, PlayerPrefs.GetInt("count"));
    }

    [Theory]
    [InlineData(5, 0, 1)]
    [InlineData(3, 3, 3)]
    public void CompletionRaisesCountByOneAtMostAndNeverPastTheScene(int scene, int count, int saved)
    {
        // Scene 5 with count 0 is expected to give 1, a rise of one with no jump to 5; scene 3
        // with count 3 is expected to stay at 3.
        Application.LoadLevel(scene);
        PlayerPrefs.SetInt("count", count);
        Bus("Levelcomplete");
        Run(2);
        Assert.Equal(saved, PlayerPrefs.GetInt("count"));
    }

    [Fact]
    public void CrashShowsGameOver()
    {
        // A collision tagged Gameover is expected to stop play on the game-over panel.
        AssertStopped(Bus("Gameover").Gameover);
    }

    static Timer1 Timer(int level)
    {
        // Set before the script exists, so it is in place when the script's Awake and OnEnable run
        // and when Start runs in the one frame below.
        level_Selection.level_no = level;
        Timer1 timer = Make<Timer1>();
        timer.game_over = Hidden();
        timer.time = Make<Text>();
        Host.Frame();
        return timer;
    }

    [Fact]
    public void TimerCountsDownToGameOver()
    {
        // Level 3 starts from 80 in the table below. After 79.4 more seconds the text is expected
        // to read 01 with no game over yet, and 0.2 seconds later play stops.
        Timer1 timer = Timer(3);
        Run(79.4f);
        Assert.Equal("01", timer.time.text);
        Assert.False(timer.game_over.activeSelf);
        Run(0.2f);
        AssertStopped(timer.game_over);
    }

    [Fact]
    public void TimerStartsFromEachLevelsSecondsAndEndsAtOnceOutsideThem()
    {
        // Seconds for levels 1 to 10, looked up by index level - 1. Level 11 has no entry and is
        // expected to end the game on its first frame.
        int[] seconds = { 60, 60, 80, 70, 60, 60, 75, 75, 80, 70 };
        for (int level = 1; level <= 10; level++)
        {
            Assert.Equal(seconds[level - 1].ToString(), Timer(level).time.text);
        }
        AssertStopped(Timer(11).game_over);
    }

    /// <summary>
    /// The Rigidbody is added after fly, so fly can reach it only from Start onward, which the one
    /// Host.Frame runs.
    /// </summary>
    static fly Flyer()
    {
        fly bus = Make<fly>();
        bus.gameObject.AddComponent<Rigidbody>();
        bus.life = Make<Slider>();
        bus.Fuel_faild = Hidden();
        Host.Frame();
        return bus;
    }

    [Fact]
    public void FlyLiftsAndDrainsFuelAndLettingGoRestoresGravity()
    {
        fly bus = Flyer();
        Rigidbody body = bus.GetComponent<Rigidbody>();
        // Held for 1.1 seconds, the bus is expected to rise with gravity off and fuel down to 297.
        bus.Fly();
        Run(1.1f);
        Assert.True(body.velocity.y > 0 && !body.useGravity && bus.life.value == 297);
        bus.OnPointerUp(new PointerEventData());
        // Vertical is set to 1 for a single frame after letting go; axes are cleared right after
        // so later tests read 0.
        Host.axes["Vertical"] = 1;
        Host.Frame();
        Host.axes.Clear();
        Assert.Equal((true, 150f), (body.useGravity, body.velocity.z));
    }

    [Fact]
    public void EmptyFuelShowsFuelFailedASecondLater()
    {
        fly bus = Flyer();
        // Slider keeps values within minValue to maxValue, so 0 stays 0. The empty-fuel sound is
        // expected at once and the panel between 0.9 and 1.1 seconds later.
        bus.life.value = 0;
        bus.OnPointerDown(new PointerEventData());
        Run(0.9f);
        Assert.StartsWith("Sound played", output.ToString());
        Assert.False(bus.Fuel_faild.activeSelf);
        Run(0.2f);
        AssertStopped(bus.Fuel_faild);
    }

    static Passengerscript Passenger(float x, Passengerscript.gender gender)
    {
        // The bus is a Player-tagged Rigidbody moving at (4, -1, 4); the first frame is expected
        // to zero its x and z and keep y.
        Rigidbody bus = Make<Rigidbody>();
        bus.gameObject.tag = "Player";
        bus.velocity = new Vector3(4, -1, 4);
        Passengerscript passenger = Make<Passengerscript>();
        passenger.gameObject.AddComponent<Animation>();
        passenger.transform.position = new Vector3(x, 0, 0);
        passenger.busDoor = new Transform[2];
        passenger.speedMoving = 3;
        passenger.Gender = gender;
        return passenger;
    }

    [Fact]
    public void PassengerFindsBusAndNearerDoorHoldsTheBusAndBoards()
    {
        // From x -8 the doors are 6 and 10 away, so index 0 is expected. At speed 3 the 6 units
        // take about 2 seconds, after which the passenger is expected on board, hidden and
        // parented to the bus.
        new GameObject("Door1").transform.position = new Vector3(-2, 0, 0);
        new GameObject("Door2").transform.position = new Vector3(2, 0, 0);
        Passengerscript passenger = Passenger(-8, Passengerscript.gender.Female);
        Host.Frame();
        Rigidbody bus = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>();
        Assert.Equal((0, new Vector3(0, -1, 0)), (passenger.moveToward, bus.velocity));
        Assert.True(passenger.GetComponent<Animation>().IsPlaying("walk") && passenger.transform.position.x > -8);
        Run(2);
        Assert.True(passenger.inBus && !passenger.gameObject.activeSelf);
        Assert.Same(bus.transform, passenger.transform.parent);
    }

    [Fact]
    public void PassengerAtEqualDistanceTakesDoor2OfTheDoorsGiven()
    {
        Passengerscript passenger = Passenger(0, Passengerscript.gender.Male);
        // Both doors are 5 from the origin; the tie is expected to go to index 1, and a Male
        // passenger is expected to play maleWalk.
        passenger.busDoor = new[] { new GameObject("front").transform, new GameObject("back").transform };
        passenger.busDoor[0].position = new Vector3(0, 0, -5);
        passenger.busDoor[1].position = new Vector3(0, 0, 5);
        Host.Frame();
        Assert.True(passenger.moveToward == 1 && passenger.GetComponent<Animation>().IsPlaying("maleWalk"));
    }

    [Fact]
    public void CanvasPausesResumesAndOpensScenes()
    {
        // Scene 4 with time stopped: the canvas's Start is expected to set the scale back to 1.
        // Restart is expected to reload 4, next to load 5 and menu to load 0.
        Application.LoadLevel(4);
        Time.timeScale = 0;
        CanvesScripts canvas = Make<CanvesScripts>();
        canvas.pause_panel = Hidden();
        Host.Frame();
        Assert.Equal(1, Time.timeScale);
        canvas.pause();
        AssertStopped(canvas.pause_panel);
        canvas.resume();
        Assert.True(!canvas.pause_panel.activeSelf && RCCCarControllerV2.steering && Time.timeScale == 1);
        int loads = Host.loads;
        canvas.Restart();
        Assert.Equal((4, loads + 1), (Application.loadedLevel, Host.loads));
        canvas.next();
        int next = Application.loadedLevel;
        canvas.menu();
        Assert.Equal((5, 0), (next, Application.loadedLevel));
    }

    [Fact]
    public void PanelAdsAreAskedForEachTimeTheirPanelIsShown()
    {
        GameObject panel = Hidden();
        panel.AddComponent<Complete_add>();
        panel.AddComponent<Failed_add>();
        panel.AddComponent<paused_add>();
        // Shown twice: one ad kind is expected twice, once per showing, and the other four times,
        // twice per showing across the three scripts.
        panel.SetActive(true);
        panel.SetActive(false);
        panel.SetActive(true);
        Assert.Equal(2, ads.asked.Count(ad => ad == "ShowUnityAdmobApplovinStartapp"));
        Assert.Equal(4, ads.asked.Count(ad => ad == "ShowHeyzapAdmobUnityApplovinStartapp"));
    }

    [Fact]
    public void PausePanelPausesAudioWhileShown()
    {
        GameObject panel = Hidden();
        panel.AddComponent<audio_on_off>();
        // Audio is expected to be paused while the panel is shown and unpaused once it is hidden.
        panel.SetActive(true);
        bool paused = AudioListener.pause;
        panel.SetActive(false);
        Assert.Equal((true, false), (paused, AudioListener.pause));
    }

    [Fact]
    public void WheelTurns10DegreesAboutXEachFrame()
    {
        WHEEL_ROTATE wheel = Make<WHEEL_ROTATE>();
        // Two frames give 20 degrees about x, 10 per Update; Rotate keeps each angle between 0 and
        // 360.
        Host.Frame();
        Host.Frame();
        Assert.Equal(new Vector3(20, 0, 0), wheel.transform.eulerAngles);
    }

    [Fact]
    public void DemoButtonsAskForNativeAds()
    {
        // Each demo button is expected to ask for one native ad, in call order.
        demoTest demo = Make<demoTest>();
        demo.NativeLarge();
        demo.NativeSmall();
        Assert.Equal(new[] { "nativeadd", "ShownativeaddsmallTopLeft" }, ads.asked);
    }
}
