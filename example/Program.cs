// The example: does Unity's part for the game's scripts. It builds the scene in code, as Unity would load it,
// then reads lines (README lists them), turns them into clicks, keys and triggers, runs frames and prints the state.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the game's scripts from console lines. Build wires the scene once, then Main hands each
/// line to Do, runs one frame and prints State. Build sets ui, player, freeCamera and trigger, and
/// Do and State read them, so Build must run first.
/// </summary>
public static class Program
{
    /// <summary>
    /// Seconds per simulated frame. Wait rounds a duration to whole frames of this length, so "wait
    /// 1" runs 10 frames and "wait 0.04" runs none.
    /// </summary>
    public const float FrameTime = 0.1f;
    /// <summary>
    /// Each name must match a public GameObject field of UIManager, because Build assigns them
    /// through Set by name.
    /// </summary>
    public static readonly string[] Screens = ("MainMenuScreen PauseScreen SelectLevelScreen SelectLevelTrophy GameSceneScreen LevelInfoScreen " +
        "GameOverScreen LevelCompleteScreen GunSelectScreen SelectGameType UnlockGunScreen UnlockHunt").Split(' ');
    public static UIManager ui;
    public static GameObject player, freeCamera, trigger;

    /// <summary>
    /// The object is activated or deactivated before it is parented; with no parent it stays a root
    /// object.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name, typeof(RectTransform));
        gameObject.SetActive(active);
        if (parent != null)
        {
            gameObject.transform.SetParent(parent.transform);
        }
        return gameObject;
    }

    /// <summary>
    /// GetField returns null when no public field has that name, and the call on it then throws, so
    /// a misspelt name stops Build.
    /// </summary>
    static void Set(object target, string field, object value) => target.GetType().GetField(field).SetValue(target, value);

    // The scene, as Unity would load it; the first frame then starts it.
    public static UIManager Build()
    {
        Application.identifier = "com.example.zombiehunter";
        ui = Make("UIManager").AddComponent<UIManager>();
        foreach (string screen in Screens)
        {
            Set(ui, screen, Make(screen));
        }
        foreach (string name in "BloodEffect Scene01 Scene02 Scene03 Scene04 SnowFall Controllers GameScene".Split(' '))
        {
            // These start inactive, unlike the screens above, which start active.
            Set(ui, name, Make(name, null, false));
        }
        ui.lockedScreen = Make("lockedScreen");
        Make("timeText", ui.GameSceneScreen).AddComponent<Text>();
        Make("scoreText", ui.GameSceneScreen).AddComponent<Text>();
        Make("labelOne", ui.LevelInfoScreen).AddComponent<Text>();
        Make("TimeDetails", ui.LevelInfoScreen).AddComponent<Text>();
        ui.gunPrices = new[] { "0", "500", "1000", "2000", "4000" };
        for (int i = 1; i <= 5; i++)
        {
            GameObject gun = Make("Gun0" + i, ui.GunSelectScreen);
            gun.AddComponent<Button>();
            // The label under each gun takes the matching price, so Gun01 shows "0" and Gun05
            // shows "4000".
            Make("Image", gun).AddComponent<Text>().text = ui.gunPrices[i - 1];
        }
        for (int n = 1; n <= 20; n++)
        {
            // Levels 1 to 12 go on the select screen and 13 to 20 on the trophy screen.
            GameObject button = Make(n.ToString(), n < 13 ? ui.SelectLevelScreen : ui.SelectLevelTrophy);
            button.tag = "lvl";
            Level level = button.AddComponent<Level>();
            level.levelNumber = n;
            // Time grows by 15 per level: level 1 gets 45 and level 20 gets 330.
            level.time = 30 + 15 * n;
            // Two kill targets per level. For n = 7, animal02 gets 1 + 7/7 = 2, then animal05
            // ((7+3)%6 = 4, plus 1) gets 1. The two indexes differ by 3 mod 6, so they never land
            // on the same field.
            Set(level, "animal0" + (1 + n % 6), 1 + n / 7);
            Set(level, "animal0" + (1 + (n + 3) % 6), 1);
        }
        for (int i = 1; i <= 6; i++)
        {
            // Templates stay inactive; EnemySpawner clones them and activates only the copies.
            GameObject enemy = Make("Enemy0" + i, null, false);
            enemy.tag = "animals";
            GameObject spawnerObject = Make("Spawner0" + i, ui.GameScene);
            spawnerObject.tag = "spawner";
            // Spawners sit 10 units apart, from x = 10 to x = 60, all at z = 20.
            spawnerObject.transform.position = new Vector3(10f * i, 0f, 20f);
            EnemySpawner spawner = spawnerObject.AddComponent<EnemySpawner>();
            spawner.spawnFlag = "Spawn0" + i;
            spawner.enemy = enemy;
            spawner.count = 2;
        }
        player = Make("Player");
        player.tag = "Player";
        player.AddComponent<FPSInputControllerMobile>().playerCamera = Make("PlayerCamera", player).AddComponent<Camera>();
        player.AddComponent<WaterSound>();
        ui.player = player.transform;
        ui.map = Make("Map").AddComponent<MapCanvasController>();
        ui.map.mapCamera = Make("MapCamera", ui.map.gameObject).AddComponent<Camera>();
        GameObject audio = Make("AudioManager");
        AudioManager audioManager = audio.AddComponent<AudioManager>();
        foreach (FieldInfo field in typeof(AudioManager).GetFields())
        {
            // AudioClip fields get an empty clip named after the field, AudioSource fields get a
            // new source on the same object, and every other field keeps its current value.
            field.SetValue(audioManager, field.FieldType == typeof(AudioClip) ? new AudioClip { name = field.Name }
                : field.FieldType == typeof(AudioSource) ? audio.AddComponent<AudioSource>() : field.GetValue(audioManager));
        }
        Make("AdsManager").AddComponent<AdsManager>();
        Make("IAPManager").AddComponent<IAPManager>().androidSKUs = new[] { "com.example.zombiehunter.noads" };
        freeCamera = Make("FreeCamera");
        freeCamera.AddComponent<FreeCamera>();
        trigger = Make("Trigger");
        trigger.AddComponent<Collider>();
        // This frame starts the components as a loaded scene would, so State can be read as soon
        // as Build returns.
        Engine.Frame(FrameTime);
        return ui;
    }

    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
        {
            Engine.Frame(FrameTime);
        }
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same under any system locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    // One typed line: a UIManager method with its argument, wait, move, enter or exit.
    public static void Do(string line)
    {
        // Repeated spaces are dropped. A line with too few words for its case throws on indexing,
        // and Main prints that as an error.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            case "wait":
                Wait(Number(words[1]));
                break;
            case "move":
                // Format is "move h v seconds [shift]". Axes and keys are cleared after the wait
                // so the input does not carry into later lines.
                Input.axes["Horizontal"] = Number(words[1]);
                Input.axes["Vertical"] = Number(words[2]);
                if (words.Length > 4 && words[4] == "shift")
                {
                    Input.keys.Add(KeyCode.LeftShift);
                }
                Wait(Number(words[3]));
                Input.axes.Clear();
                Input.keys.Clear();
                break;
            case "enter":
            case "exit":
                // The trigger's tag names what is entered or left. SendMessage reaches every
                // component on the player and passes the trigger's collider.
                trigger.tag = words[1];
                player.SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", trigger.GetComponent<Collider>());
                break;
            default:
                // Any other first word must name a public instance method declared on UIManager
                // itself; inherited methods are not matched.
                MethodInfo method = typeof(UIManager).GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    ?? throw new ArgumentException("no such line: " + words[0]);
                // Every parameter is built from words[1]: as the string itself, as the Button on
                // the object of that name, or parsed into the parameter's enum type. A method with
                // no parameters gets none.
                object[] args = method.GetParameters().Select(p => p.ParameterType == typeof(string) ? words[1]
                    : p.ParameterType == typeof(Button) ? GameObject.Find(words[1]).GetComponent<Button>()
                    : Enum.Parse(p.ParameterType, words[1])).ToArray();
                // Invoke wraps exceptions from the method, which is why Main prints InnerException
                // when there is one.
                method.Invoke(ui, args);
                break;
        }
    }

    /// <summary>
    /// Line breaks become "/" so each printed state stays on one line.
    /// </summary>
    public static string Label(string name) => GameObject.world.First(g => g.name == name).GetComponent<Text>().text.Replace("\n", "/");

    // The screens shown (scale over 0) and the other objects of UIManager that are active.
    public static string[] Shown() => typeof(UIManager).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
        .Where(f => f.FieldType == typeof(GameObject)).Select(f => (GameObject)f.GetValue(ui))
        .Where(g => g != null && g.activeInHierarchy && g.transform.localScale.x > 0f).Select(g => g.name).ToArray();

    public static string State()
    {
        // A gun counts as owned only when its PlayerPrefs entry is exactly 1.
        var guns = Enumerable.Range(1, 5).Where(i => PlayerPrefs.GetInt("Gun0" + i) == 1).Select(i => "Gun0" + i);
        // LevelsUnlocked defaults to 1, the same default Level.setLevelStatus uses.
        return "shown: " + string.Join(" ", Shown()) + " | time '" + Label("timeText") + "' score '" + Label("scoreText") + "' mission '" + Label("labelOne") +
            "' info '" + Label("TimeDetails") + "' | gun " + ui.currentGun + " timer " + ui.timer + " levels " + PlayerPrefs.GetInt("LevelsUnlocked", 1) +
            " trophy " + PlayerPrefs.GetInt("TrophyUnlocked") + " guns " + string.Join(",", guns) + " | camera " + freeCamera.transform.position +
            " | water " + (AudioManager.Instance.waterSource.isPlaying ? "on" : "off");
    }

    static void Main()
    {
        Build();
        Console.WriteLine(State());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Blank lines are skipped without running a frame.
            if (line.Trim() == "")
            {
                continue;
            }
            try
            {
                Do(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
            // Every non-blank line, even one that threw, is followed by one more frame before the
            // state is printed.
            Engine.Frame(FrameTime);
            Console.WriteLine(State());
        }
    }
}
