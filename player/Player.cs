// The host's part: builds both scenes, runs the frames, feeds the moves read from standard input, prints the screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Player
{
    public static void Main(string[] args)
    {
        // Both sizes are read only when at least two arguments are given, so a single argument is
        // ignored and the default 720 by 1280 is used.
        Start(args.Length > 1 ? int.Parse(args[0]) : 720, args.Length > 1 ? int.Parse(args[1]) : 1280);
        // Runs until standard input ends: each line is applied as one move, then the screen state
        // left after that move is printed.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Move(line);
            Console.Write(Show());
        }
    }

    /// <summary>
    /// Registers each scene's builder under its scene name, so Application.Frame can call it once a
    /// load is pending.
    /// </summary>
    public static void Start(int width, int height)
    {
        Application.levels["begining scene"] = Menu;
        Application.levels["shootingRange"] = Game;
        // currentResolution keeps the device size given here, while SetResolution fills
        // Screen.width and height, which scene scripts may later change.
        Screen.currentResolution = new Resolution { width = width, height = height };
        Screen.SetResolution(width, height, true, 60);
        // LoadLevel only records the name; the Frame call that follows removes the objects not
        // kept, runs Menu and sends Awake to every object it made.
        Application.LoadLevel("begining scene");
        Frame();
    }

    /// <summary>
    /// "wait S" runs round(S × 30) frames, matching the fixed 1/30 s step, so "wait 2.1" is 63
    /// frames; "type TEXT" offers TEXT for one frame; "tap x y" and "swipe x1 y1 … xn yn" run two
    /// frames, a touch beginning at the first point and one ending at the last. Any other first
    /// word does nothing.
    /// </summary>
    public static void Move(string line)
    {
        var words = line.Split(' ');
        if (words[0] == "wait")
            for (int i = 0; i < Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 30); i++) Frame();
        else if (words[0] == "type")
        {
            // Math.Min keeps a bare "type" from throwing; it then offers an empty string.
            Input.inputString = line.Substring(Math.Min(5, line.Length));
            Frame();
        }
        else if (words[0] == "tap" || words[0] == "swipe")
        {
            // A tap has only two numbers, so its first and last pair are the same point; a swipe's
            // middle numbers are skipped.
            var p = words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
            Frame(new Touch { phase = TouchPhase.Began, position = new Vector2(p[0], p[1]) });
            Frame(new Touch { phase = TouchPhase.Ended, position = new Vector2(p[p.Length - 2], p[p.Length - 1]) });
        }
    }

    /// <summary>
    /// Sounds are cleared after reporting, so each Play shows up in one Show only; GUI.drawn is
    /// emptied before every OnGUI pass, so only the last frame's drawing is listed.
    /// </summary>
    public static string Show()
    {
        var shown = "[" + Application.loadedLevelName + "] sounds: " + string.Join(", ", Application.sounds) + "\n";
        Application.sounds.Clear();
        return shown + string.Concat(GUI.drawn.Select(d => "  " + d + "\n"));
    }

    /// <summary>
    /// Touches last for this one frame; inputString is reset after it, so typed text reaches only
    /// one frame.
    /// </summary>
    static void Frame(params Touch[] touches)
    {
        Input.touches = touches;
        Application.Frame();
        Input.inputString = "";
    }

    static GameObject Make(string name, string tag, float x = 0, float y = 0, float z = 0)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    /// <summary>
    /// Taking the object out of Application.objects keeps it out of the frame loop, physics and
    /// Find, while it still serves as a source for Instantiate.
    /// </summary>
    static GameObject Prefab(GameObject o)
    {
        Application.objects.Remove(o);
        return o;
    }

    static Collider Box(GameObject o, float x, float y, float z)
    {
        var box = o.AddComponent<Collider>();
        box.size = new Vector3(x, y, z);
        return box;
    }

    /// <summary>
    /// Each sound gets its own object, because Play records the owning object's name in
    /// Application.sounds; length sets how long isPlaying stays true.
    /// </summary>
    static AudioSource Sound(string name, float length)
    {
        var sound = new GameObject(name).AddComponent<AudioSource>();
        sound.length = length;
        return sound;
    }

    static GameObject Camera()
    {
        var camera = Make("Main Camera", "MainCamera");
        camera.AddComponent<Score>();
        var table = camera.AddComponent<emptyFrozenTable>();
        // A disabled behaviour is neither started nor sent messages by Application.Frame until
        // something enables it.
        table.enabled = false;
        table.myStyle = new GUIStyle();
        table.fontSize = 0.05f;
        table.frozenTableTexture = new Texture { name = "frozenTable" };
        table.wantedSize = new Vector2(80, 60);
        // velocity has one slot per overTime entry.
        table.velocity = new float[2];
        table.overTime = new[] { 0.3f, 0.3f };
        table.postotakUdaljenjaScorea = new Vector2(50, 30);
        table.postotakUdaljenjaHighScorea = new Vector2(50, 45);
        table.restartPosition = new Vector2(30, 75);
        table.restartSize = new Vector2(40, 8);
        return camera;
    }

    static void Menu()
    {
        Camera();
        var play = new GameObject("PlayScript").AddComponent<PlayScript>();
        play.playButtonP = new Vector2(30, 40);
        play.playButtonS = new Vector2(40, 10);
        play.myStyle = new GUIStyle();
        play.fps_30_Inspector = Prefab(Make("30FPS", "30FPS"));
        play.fps_30_Inspector.AddComponent<LockOnto30FPS>();
        new GameObject("ScreenResolution").AddComponent<ScreenResolution>();

        // The tests point SCORE_SERVER at a server they start on a free local port.
        var server = Environment.GetEnvironmentVariable("SCORE_SERVER") ?? "http://127.0.0.1:5080";
        var database = Make("database", "database").AddComponent<DatabaseIzvlaciInfo>();
        database.namesAndHighScores = new GameObject[6];
        database.readingScores = new ReadingScores[6];
        // Readers 0–2 read the highscore of places 1–3 and readers 3–5 the names; for i = 4 the
        // url ends "place=2&field=name".
        for (int i = 0; i < 6; i++)
        {
            var reading = new GameObject("readingScores" + i).AddComponent<ReadingScores>();
            reading.url = server + "/read?place=" + (i % 3 + 1) + "&field=" + (i < 3 ? "highscore" : "name");
            database.namesAndHighScores[i] = reading.gameObject;
        }
        database.myStyle = new GUIStyle();
        database.yourName = "";
        database.highscoreRectPostotci = new Rect(5, 53, 90, 5);
        database.guiAreaPostotci = new Rect(5, 60, 90, 25);
        database.inputNamePostotci = new Rect(5, 87, 45, 5);
        database.upploadButtonPostotci = new Rect(55, 87, 40, 5);
        var uploader = Make("uploader", "uploader").AddComponent<UploadingTheScore>();
        // Starts disabled, so it is not started until enabled.
        uploader.enabled = false;
        uploader.url = server + "/upload";
    }

    static void Game()
    {
        Camera().AddComponent<CrowdScript>().crowd = Enumerable.Range(1, 5).Select(i => Sound("crowd" + i, 3)).ToArray();
        // A floor box centred at y = -1 and 2 high, so its top is at y = 0; it spans x -20..20 and
        // z -10..60.
        Box(Make("ice", "Untagged", 0, -1, 25), 40, 2, 70);

        var instantiator = Make("puckInstantiator", "puckInstantiator", 0, 0.1f, 0).AddComponent<PuckInstantiator>();
        // The puck prefab gets a Rigidbody, so each copy falls under gravity in Physics.Step and
        // is pushed back out of non-trigger boxes such as the ice.
        instantiator.puck = Prefab(Make("puck", "puck"));
        instantiator.puck.AddComponent<ShotScript>().smoothRotationDamp = 5;
        instantiator.puck.AddComponent<Rigidbody>();
        Box(instantiator.puck, 0.5f, 0.2f, 0.5f);
        instantiator.horseHead = Prefab(Make("horseHead", "horse", 0, 2, 12));
        instantiator.horseHead.AddComponent<HorseHeadRotation>().gravity = 9.81f;
        Box(instantiator.horseHead, 1.5f, 1.5f, 1.5f);
        instantiator.lvl_end_sound = Sound("lvl_end_sound", 2);
        instantiator.livesTexture = new Texture { name = "life" };
        instantiator.textureSize = new Vector2(5, 3);
        Sound("hockeyStickSound", 0.5f);
        Sound("horse_head_hit", 1);

        // The target box spans x -4..4, y 0..6 and z 20..24.
        var target = Make("target", "Untagged", 0, 3, 22).AddComponent<TargetScript>();
        Box(target.gameObject, 8, 6, 4);
        target.target_hit_sound1 = Sound("target_hit_sound1", 0.5f);
        target.target_hit_sound2 = Sound("target_hit_sound2", 0.5f);
        target.cube = Prefab(new GameObject("cube"));
        var bandaSound = Sound("banda_hit_sound", 0.5f);
        // Boards 4 wide centred at x = ±10, so their inner faces are at x = ±8.
        foreach (var x in new[] { -10, 10 })
        {
            var boards = Make("boards", "Untagged", x, 2, 25);
            Box(boards, 4, 4, 70);
            boards.AddComponent<BandaShotSound>().banda_hit_sound = bandaSound;
        }

        var box = Make("box", "Untagged", 0, 2, 12);
        box.transform.localScale = new Vector3(14, 2, 1);
        var spawner = box.AddComponent<OutsideBoxSpawer>();
        spawner.tockaPrefab = Prefab(Make("tocka", "tocka"));
        spawner.tockaPrefab.AddComponent<Tocka>();
        // A trigger collider is not pushed apart; overlapping it sends OnTriggerStay every frame.
        Box(spawner.tockaPrefab, 2, 2, 2).isTrigger = true;
        var movementGuy = Make("movementGuy", "movementGuy", 0, 2, 12);
        movementGuy.AddComponent<FollowingTocka>().speed = 5;
        Box(movementGuy, 1, 1, 1);
    }
}
