// The start: plays the engine's part. It lays out each scene's objects as the scenes would hold them,
// starts scene 0, then passes on the clicks typed on standard input, one a line, and runs the frames.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // Clears whatever the engine held, then lays out scene 0 through Scenes.Build; the
        // scripts' Awake and OnEnable run here, while Start waits for the first frame.
        Engine.Start(Scenes.Build);
        // One frame before any input, so that scene 0's Start and Update have run when its first
        // state is printed.
        Command("wait 0.1");
        string line;
        // HasQuit is checked before reading, so once a command makes the game quit, no further
        // line is consumed; the end of input also ends the loop.
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    /// <summary>
    /// "OBJECT METHOD [ARG]" clicks and runs a frame, "set OBJECT VALUE" moves a slider and
    /// "wait SECONDS" runs frames of 0.1 s; then the scene is printed.
    /// </summary>
    public static void Command(string line)
    {
        // RemoveEmptyEntries lets words be parted by several spaces, so "OBJECT   METHOD" still
        // gives two words.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A blank line or a lone word does nothing, and does not even print the scene.
        if (words.Length < 2)
        {
            return;
        }
        // Whatever the game's methods, parsing or a missing word throw is printed below as type
        // and message, and then the scene is printed all the same; the game's own exception type
        // shows, because the message is sent unwrapped.
        try
        {
            if (words[0] == "wait")
            {
                // Seconds become frames of 0.1 s, rounded: "wait 1" runs 10 frames, and "wait
                // 0.04" runs none but still prints the scene.
                for (int frames = (int)Math.Round(Number(words[1]) * 10); frames > 0; frames--)
                {
                    Frame();
                }
            }
            else if (words[0] == "set")
            {
                // Searches inactive objects too, unlike a click. A missing object, slider or value
                // throws into the catch. No frame runs, so scripts first see the value at the next
                // frame.
                Engine.Objects.First(o => o.name == words[1]).GetComponent<Slider>().value = Number(words[2]);
            }
            else
            {
                // Find sees only active objects, so a hidden object cannot be clicked.
                var target = GameObject.Find(words[0]);
                if (target == null)
                {
                    // Returns before Print, so an unknown name prints only this line.
                    Console.WriteLine("No active object " + words[0]);
                    return;
                }
                // With two words no argument is passed; a whole-number third word goes as an int,
                // and any other word as the active object of that name, or null if there is none.
                target.SendMessage(words[1], words.Length < 3 ? null : int.TryParse(words[2], out int n) ? (object)n : GameObject.Find(words[2]));
                // One frame after the click, so that what it started, such as a coroutine or a
                // scene load, shows in the printed scene.
                Frame();
            }
        }
        catch (Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }
        Print();
    }

    /// <summary>A frame of 0.1 s; a scene loaded at its end gets its first frame too, before it is seen.</summary>
    static void Frame()
    {
        // Frame returns true when it ended by loading a scene; looping gives the new scene a
        // further 0.1 s frame at once, and goes on while each frame loads yet another scene.
        while (Engine.Frame(0.1f))
        {
        }
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse alike on any machine; bad text throws
    /// FormatException, which Command catches.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static void Print()
    {
        // Active objects in creation order, with objects kept from earlier scenes first; one with
        // a Text shows its text in quotes, as Cash "100".
        var shown = Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Text>() is Text t ? o.name + " \"" + t.text + "\"" : o.name);
        Console.WriteLine("[" + SceneManager.GetActiveScene().name + "] " + string.Join(", ", shown));
    }
}

/// <summary>
/// What the scenes hold: the objects of each scene in the build list, their fields and values.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// An index outside 0 to 3 lays out nothing, which leaves only the kept objects.
    /// </summary>
    public static void Build(int scene)
    {
        switch (scene)
        {
            case 0:
                MenuAnimations();
                break;
            case 1:
                GunSelection();
                break;
            case 2:
                LevelSelection();
                break;
            case 3:
                Level1();
                break;
        }
    }

    /// <summary>
    /// Each new object joins Engine.objects in creation order, the order that Find searches and
    /// Print lists; an inactive one is skipped by both, and its scripts get no Start or Update.
    /// </summary>
    public static GameObject Blank(string name, bool active = true)
    {
        var o = new GameObject(name);
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Numbered from 1: Blanks("Lock", 5, true) gives Lock1 to Lock5, at indexes 0 to 4.
    /// </summary>
    public static GameObject[] Blanks(string name, int count, bool active) => Enumerable.Range(1, count).Select(i => Blank(name + i, active)).ToArray();

    /// <summary>
    /// While a scene is laid out, Awake and OnEnable wait until the whole builder has returned, so
    /// fields set after Add are in place when they run.
    /// </summary>
    public static T Add<T>(string name, bool active = true) where T : Component => Blank(name, active).AddComponent<T>();

    static void MenuAnimations()
    {
        var ads = Add<AdsManager>("Ads");
        ads.useBanner = true;
        ads.banner_id = "banner-test-unit";
        ads.useInterstitial = true;
        ads.interstitial_id = "interstitial-test-unit";
        ads.useRewardedVideo = true;
        ads.rewardedvideo_id = "rewarded-test-unit";
        ads.nativeAd_id = "native-test-unit";
        ads.testAds = true;
        ads.unityID = "1000000";
        ads.day = 1;
        ads.month = 6;
        ads.year = 2020;
        var music = Add<AudioSource>("bgMusic");
        var menu = Add<LevelScne>("Menu");
        menu.SoundOn = Blank("SoundOn");
        menu.SoundOff = Blank("SoundOff", false);
        menu.penal = Blank("MenuPanel");
        menu.QuitePenal = Blank("QuitPanel", false);
        menu.loadingScreenObj = Blank("Loading", false);
        menu.slider = Add<Slider>("LoadingSlider", false);
        menu.rateUs = "https://example.com/rate";
        menu.moreGms = "https://example.com/more-games";
        var settings = Add<UIFunctions>("Settings");
        settings.soundSlider = Add<Slider>("SoundSlider");
        // A Slider starts at 0; this one starts full.
        settings.soundSlider.value = 1;
        settings.Brightness = Add<Slider>("Brightness");
        settings.textSlider = Add<Text>("SoundLabel");
        settings.mymusic = music;
    }

    static void GunSelection()
    {
        var shop = Add<GunsSelect>("MainCamera");
        shop.prices = new[] { 100, 200, 300, 400 };
        shop.locks = Blanks("Lock", 5, true);
        shop.buyBtn = Blanks("buy", 5, true);
        shop.tick = Blanks("Tick", 5, false);
        shop.lessCashPopUp = Blank("LessCashPopUp", false);
        shop.moreCashPopUp = Blank("MoreCashPopUp", false);
        shop.nextWeapon = Blank("Next");
        shop.prevWeapon = Blank("Prev");
        shop.cashText = Add<Text>("Cash");
        shop.maxCash = Add<Text>("CashNeeded");
        shop.levelNumberText = Add<Text>("LevelNumber");
        // Five points 10 apart along -x, from (0, 0, 0) to (-40, 0, 0).
        shop.TargetPositions = Enumerable.Range(0, 5).Select(i => new Vector3(-10 * i, 0, 0)).ToArray();
        shop.scroller = Blank("Scroller");
        Add<PlayBackScript>("PlayBack");
    }

    static void LevelSelection()
    {
        var levels = Add<LevelSelection>("LevelSelection");
        levels.locks = Blanks("LevelLock", 12, true);
        levels.penal = Blank("LevelsPanel");
        levels.loadingScreenObj = Blank("Loading", false);
        levels.slider = Add<Slider>("LoadingSlider");
        levels.levelText = Add<Text>("LoadingLevel");
        levels.progressText = Add<Text>("Progress");
    }

    static void Level1()
    {
        var game = Add<GameManager>("GameManager");
        var guns = Add<GunHanddle>("Guns");
        // Builds Gun1 to Gun5 with clips of 5, 6, 8, 10 and 12. GunHanddle.Awake indexes this
        // array by the saved "CurrentGUN", which works only because Awake runs after the array is
        // assigned.
        guns.Guns = new[] { 5, 6, 8, 10, 12 }.Select((clip, i) =>
        {
            var gun = Add<Gun>("Gun" + (i + 1));
            gun.Clip = clip;
            return gun;
        }).ToArray();
        game.guns = guns;
        // The very array held in guns.Guns, which is also given to pause.currentGun below, so all
        // three share it.
        game.currentGun = guns.Guns;
        game.levels = Blanks("Level", 12, false);
        game.positions = Blanks("Position", 6, true);
        for (int i = 0; i < 6; i++)
        {
            // Position1 at (0, 10, 0) through Position6 at (200, 10, 0).
            game.positions[i].transform.position = new Vector3(40 * i, 10, 0);
        }
        game.player = Blank("Player");
        game.levelCompletePanel = Blank("LevelComplete", false);
        game.LvlFieldPanel = Blank("LevelFailed", false);
        game.gamePlay1 = Blank("GamePlay");
        game.gamePaly2 = Blank("GamePlay2");
        game.WatchVideoPenal = Blank("WatchVideoPanel", false);
        game.vidoPenalForBulet = Blank("BulletVideoPanel", false);
        game.crossHair = Blank("CrossHair", false);
        game.slider = Add<Slider>("ZoomSlider", false);
        game.fire = Blank("Fire");
        game.zoom = Blank("Zoom");
        game.buletCount = Add<Text>("Bullets");
        game.countDownText = Add<Text>("Timer");
        game.birds_txt = Add<Text>("Targets");
        game.levelText = Add<Text>("CompleteLevel");
        game.Scoretext = Add<Text>("Score");
        game.LevelNumberText = Add<Text>("LevelNumber");
        game.Bg = Add<AudioSource>("Music");
        game._instance = Add<AS_ActionCamera>("ActionCamera");
        game.loadingScreenObj = Blank("Loading", false);
        var pause = Add<PauseScript>("Pause");
        pause.Pause = Blank("PausePanel", false);
        // The pause script gets the same objects as the game manager, so a change that either one
        // makes to them is seen by both.
        pause.GamePlay = game.gamePlay1;
        pause.crossHiar = game.crossHair;
        pause.slider = game.slider.gameObject;
        pause.zoom = game.zoom;
        pause.fire = game.fire;
        pause._instance = game._instance;
        pause.currentGun = guns.Guns;
        game.HideGamePaly = pause;
    }
}
