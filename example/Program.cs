// The start: the host's part that Unity plays for the scripts in src/. It builds the three scenes as
// the scene files would hold them, runs the game at 60 frames a second of game time and sets the
// devices from the commands on standard input (see README.md).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Command(line);
        if (Engine.quit) Console.WriteLine("Quit");
    }

    /// <summary>Starts the game afresh at Title.</summary>
    public static void Start()
    {
        Engine.Reset();
        Engine.Scenes["Title"] = Title;
        Engine.Scenes["Main"] = MainScene;
        Engine.Scenes["Ranking"] = Ranking;
        Engine.Load("Title");
    }

    public static void Run(float seconds)
    {
        for (int frame = Math.Max(1, (int)Math.Round(seconds * 60)); frame > 0 && !Engine.quit; frame--) Engine.Frame();
    }

    static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        bool number = float.TryParse(words.LastOrDefault(), NumberStyles.Float, CultureInfo.InvariantCulture, out float value);
        string key = string.Join(" ", words.Skip(1)), axis = string.Join(" ", words.Skip(1).SkipLast(1));
        switch (words.FirstOrDefault())
        {
            case "press" when key != "": Input.SetKey(key, true); break;
            case "release" when key != "": Input.SetKey(key, false); break;
            case "axis" when axis != "" && number: Input.SetAxis(axis, value); break;
            case "mouse" when words.Length == 3 && number && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x):
                Input.mousePosition = new Vector3(x, value);
                break;
            case "wait" when words.Length == 2 && number: Run(value); break;
            case "show": Show(); break;
            default: Console.WriteLine("unknown command: " + line); break;
        }
    }

    /// <summary>The scene's name, then each active object with what the screen shows of it.</summary>
    static void Show()
    {
        Console.WriteLine("scene " + Engine.sceneName);
        foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            string line = o.name + " " + o.transform.position;
            Text text = o.GetComponent<Text>();
            Image image = o.GetComponent<Image>();
            RawImage raw = o.GetComponent<RawImage>();
            SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
            Animator animator = o.GetComponent<Animator>();
            if (text != null) line += " text \"" + text.text + "\"";
            if (image != null) line += $" image enabled={image.enabled} fill={image.fillAmount:0.00} color={image.color}";
            if (raw != null) line += " texture " + raw.texture?.name;
            if (sprite != null) line += $" sprite color={sprite.color} material={sprite.material.color} flipX={sprite.flipX}";
            if (animator != null) line += $" animator {animator.runtimeAnimatorController?.name} walk={animator.GetBool("walk")}";
            Console.WriteLine(line);
        }
    }

    static GameObject Make(string name, float x, float y, GameObject parent = null, string tag = "Untagged", bool ui = false)
    {
        GameObject o = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        o.tag = tag;
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector3(x, y);
        return o;
    }

    /// <summary>Adds a component with its inspector values, given as field name and value.</summary>
    static T Add<T>(GameObject o, params object[] values) where T : Component
    {
        T component = o.AddComponent<T>();
        for (int i = 0; i < values.Length; i += 2)
        {
            FieldInfo field = null;
            for (Type type = typeof(T); field == null; type = type.BaseType)
            {
                field = type.GetField((string)values[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            field.SetValue(component, values[i + 1]);
        }
        return component;
    }

    static T Named<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

    static void Prompt(float y)
    {
        GameObject prompt = Make("PressStart", 0, y, ui: true);
        prompt.AddComponent<Image>();
        Add<PressStartScript>(prompt, "startColor", Color.white, "targetColor", new Color(1, 1, 1, 0));
    }

    static void Title()
    {
        Add<GameManager>(Make("GameManager", 0, 0), "inTitleScene", true, "rankingMaxRange", 5);
        Prompt(-200);
    }

    static void MainScene()
    {
        GameObject player = Make("Player", 0, 0.5f, tag: "Player");
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Animator>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        Add<CharacterStatus>(player, "FireSound", Sound("FireSound", player), "IceSound", Sound("IceSound", player));
        Add<PlayerControl>(player, "MoveSpeed", 3f, "damage", 0.5f);
        player.AddComponent<PlayerControlScript>();
        Add<Jump>(player, "Jumping", new Vector2(0, 300));
        GameObject camera = Make("Main Camera", 0, 0, player, "MainCamera");
        camera.transform.localPosition = new Vector3(0, 1.5f, -10);
        camera.AddComponent<Camera>();
        Add<Template_Manage>(player, "_Camera", camera, "MoveSpeed", 3f, "Templature", new float[] { 150, 0, 500, 50, 300, 150 },
            "ani", new[] { Named<RuntimeAnimatorController>("gas"), Named<RuntimeAnimatorController>("solid"), Named<RuntimeAnimatorController>("liquid") });

        Add<BoxCollider2D>(Make("Floor", 15, -0.5f, tag: "Floor"), "size", new Vector2(60, 1));
        Zone<FireAction>("FireZone", 4);
        Zone<IceAction>("IceZone", 8);
        Add<BoxCollider2D>(Make("Spikes", 12, 0.25f), "size", new Vector2(1, 0.5f)).gameObject.AddComponent<TogeAction>();
        Add<BoxCollider2D>(Make("Wind", 15, 2), "size", new Vector2(2, 4), "isTrigger", true).gameObject.AddComponent<WindAction>();
        GameObject falling = Make("FallingFloor", 18, 1.5f);
        Add<BoxCollider2D>(falling, "size", new Vector2(2, 0.2f));
        Add<Rigidbody2D>(falling, "bodyType", RigidbodyType2D.Kinematic);
        falling.AddComponent<DownFloorAction>();
        Add<Mover>(Add<BoxCollider2D>(Make("MovingFloor", 21, 1.5f), "size", new Vector2(2, 0.2f)).gameObject, "speed", 1f);
        Add<BoxCollider2D>(Make("Goal", 24, 1), "size", new Vector2(1, 2), "isTrigger", true).gameObject.AddComponent<GoalAction>();
        Add<BoxCollider2D>(Make("DeadLine", 15, -10), "size", new Vector2(100, 1), "isTrigger", true).gameObject.AddComponent<DeadLine>();
        Add<RessurectionManage>(Make("RessurectionManager", 0, 0), "player", player, "_camera", camera, "ressurectionTime", 3f);
        Make("ReflectionProbe", 0, 0).AddComponent<ReflectionProbe>().gameObject.AddComponent<RealtimeReflection>();
        Make("ReflectionProbe1", 0, 0).AddComponent<ReflectionProbe>().gameObject.AddComponent<RealtimeReflection1>();

        GameObject canvas = Make("Canvas", 0, 0, ui: true);
        canvas.AddComponent<MainUIManager>();
        Make("TimeLabel", 0, 300, canvas, ui: true).AddComponent<Text>();
        Make("Banner", 0, 0, canvas, ui: true).AddComponent<Text>();
        GameObject canvas2 = Make("Canvas2", 0, 0, ui: true);
        Add<MainUIManager2>(canvas2, "timeLimit", 60f, "startColor", new Color(0, 1, 0), "midColor", new Color(1, 1, 0), "endColor", Color.red, "flashingColor", Color.white);
        Make("Banner2", 0, 100, canvas2, ui: true).AddComponent<Text>();
        Make("GaugeFrame", 0, 250, canvas2, ui: true).AddComponent<Image>();
        Make("Gauge", 0, 250, canvas2, ui: true).AddComponent<Image>();
        Add<TempleMeter>(Make("TempleMeter", -500, 250, ui: true), "player", player, "sp", Enumerable.Range(0, 11).Select(i => Named<Texture>("temple" + i)).ToArray())
            .gameObject.AddComponent<RawImage>();

        // Player 2's canvas faces the camera, which looks a little above the player: the cursor starts there.
        GameObject screen = Make("P2Canvas", 0, 0, camera, ui: true);
        screen.transform.localPosition = new Vector3(0, 0, 10);
        Add<Player2Control>(Make("Cursor", 0, 0, screen, ui: true), "speed_X", 2f, "speed_Y", 1.5f, "shot_Interval", 0.5f,
            "fireBomb", Bomb<FireAction>("FireBomb"), "iceBomb", Bomb<IceAction>("IceBomb"));
        GameObject sight = Make("MouseSight", 0, 0, screen, ui: true);
        Add<MouseSight>(sight, "ice", Make("SightIce", 0, 0, sight, ui: true), "fire", Make("SightFire", 0, 0, sight, ui: true));
    }

    static GameObject Sound(string name, GameObject parent) => Add<AudioSource>(Make(name, 0, 0, parent), "clip", Named<AudioClip>(name)).gameObject;

    static void Zone<T>(string name, float x) where T : Component
    {
        Add<CircleCollider2D>(Make(name, x, 1), "radius", 2f, "isTrigger", true).gameObject.AddComponent<T>();
    }

    static GameObject Bomb<T>(string name) where T : Component
    {
        GameObject bomb = Make(name, 0, 0);
        Add<CircleCollider2D>(bomb, "radius", 2f, "isTrigger", true);
        bomb.AddComponent<T>();
        bomb.AddComponent<Explosion>();
        return Engine.Prefab(bomb);
    }

    static void Ranking()
    {
        GameObject result = Make("Result", 0, 250, ui: true);
        Add<ResultScripts>(result, "ResultText", result.AddComponent<Text>());
        Add<ResultImage>(Make("ResultImage", 0, 150, ui: true), "tex", new[] { Named<Texture>("win1p"), Named<Texture>("win2p") }).gameObject.AddComponent<RawImage>();
        Make("RankingTitle", 0, 50, ui: true).AddComponent<Text>().text = "RANKING";
        GameObject ranking = Make("RankingList", 0, 0, ui: true);
        ranking.AddComponent<RankingParam>();
        for (int i = 1; i <= 5; i++) Make("Rank" + i, 0, -40 * i, ranking, ui: true).AddComponent<Text>();
        Prompt(-300);
    }
}
