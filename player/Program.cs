// The start of Never Meet: does the Unity player's part. It builds the main scene's two objects
// (Canvas with GameRoot, and its child Main Camera), sets the scene's inspector values, then reads
// commands from standard input, one a line, and runs 60 frames a second of game time when one asks.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    private static GameRoot root;

    public static int Main(string[] args)
    {
        DevelopMode mode = DevelopMode.Debug;
        bool ads = false;
        // Set before the arguments are read, so that --data can replace it.
        Application.persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "NeverMeet");
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--mode":
                    // Each option that takes a value consumes the next argument, so "--mode Test"
                    // uses two entries of args.
                    mode = (DevelopMode)Enum.Parse(typeof(DevelopMode), args[++i]);
                    break;
                case "--ads":
                    ads = true;
                    break;
                case "--platform":
                    Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[++i]);
                    break;
                case "--data":
                    Application.persistentDataPath = Path.GetFullPath(args[++i]);
                    break;
                case "--seed":
                    UnityEngine.Random.InitState(int.Parse(args[++i]));
                    break;
                default:
                    // Any other argument, a stray value included, ends the run with exit code 2
                    // before the scene is built.
                    Console.Error.WriteLine("usage: player [--mode Debug|Release|Test] [--ads] [--platform NAME] [--data DIR] [--seed N]");
                    return 2;
            }
        }
        // Made before the scene exists, so GameRoot finds the folder in place; a folder that
        // already exists is left as it is.
        Directory.CreateDirectory(Application.persistentDataPath);
        BuildScene(mode, ads);

        string line;
        // Reading stops at the end of input, when the game asks to quit, or at the "quit" command.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            // Empty entries are dropped, so blank lines and runs of spaces are ignored.
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            if (words[0] == "quit")
            {
                break;
            }
            // Only FormatException is caught. A bad command is answered with "? " and its message,
            // and reading goes on.
            try
            {
                Run(words);
            }
            catch (FormatException e)
            {
                Console.WriteLine("? " + e.Message);
            }
            // Flushed after each command so its log lines come out before the next command's
            // output.
            Debug.Flush();
        }
        Debug.Flush();
        return 0;
    }

    // The main scene: the Canvas (1152 x 2048 canvas units, 0.005 world units each) and its Main Camera.
    private static void BuildScene(DevelopMode mode, bool ads)
    {
        GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(1152, 2048);
        // 1152 x 0.005 = 5.76 and 2048 x 0.005 = 10.24 world units across.
        canvas.transform.localScale = new Vector3(0.005f, 0.005f, 0.005f);
        root = canvas.AddComponent<GameRoot>();
        root.developMode = mode;
        root.AdSwitch = ads;
        SetSceneValues(root);
        // GameRoot.Start fetches UnityAdsExample from this object and the camera through
        // Camera.main, so both are added before any frame runs.
        canvas.AddComponent<Purchaser>();
        canvas.AddComponent<UnityAdsExample>();

        GameObject camera = new GameObject("Main Camera");
        // Camera.main finds the camera by this tag.
        camera.tag = "MainCamera";
        // false keeps the local values, so the position below is in canvas units and is scaled
        // with the Canvas.
        camera.transform.SetParent(canvas.transform, false);
        camera.transform.localPosition = new Vector3(0, 0, -2000);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraCpnt>();
    }

    // The inspector values of the scene: role speeds in world units a second (roles outrun the camera),
    // camera speeds in canvas units a second, and blank placeholders for the music, sounds and fog.
    private static void SetSceneValues(GameRoot root)
    {
        GameDataBase data = root.testData;
        data.roleDefaultSpeed = data.roleGreenSpeed = 4f;
        data.roleRedSpeed = 4.5f;
        data.roleYellowSpeed = 4.2f;
        data.roleBlueSpeed = 3.5f;
        data.rolePurpleSpeed = 4.8f;
        data.roleDefaultAnimSpeed = data.roleRedAnimSpeed = data.roleGreenAnimSpeed = 1f;
        data.roleYellowAnimSpeed = data.roleBlueAnimSpeed = data.rolePurpleAnimSpeed = 1f;
        // 60 canvas units a second is 60 x 0.005 = 0.3 world units, against a role's 4.
        data.cameraDefaultSpeed = data.cameraGreenSpeed = 60f;
        data.cameraRedSpeed = data.cameraPurpleSpeed = 80f;
        data.cameraYellowSpeed = 70f;
        data.cameraBlueSpeed = 65f;
        data.cameraMenuSpeed = 0f;

        foreach (System.Reflection.FieldInfo field in typeof(GameDataBase).GetFields())
        {
            if (field.FieldType == typeof(AudioClip))
            {
                // One second of silence (44100 samples, one channel, 44100 Hz) named after its
                // field, so "music" and "heard" in show name the field that played.
                field.SetValue(data, AudioClip.Create(field.Name, 44100, 1, 44100, false));
            }
        }
        // Named so that the two fogs can be told apart in output.
        root.fog80 = new Sprite();
        root.fog80.name = "fog80";
        root.fog60 = new Sprite();
        root.fog60.name = "fog60";
    }

    private static void Run(string[] words)
    {
        switch (words[0])
        {
            case "wait":
                // wait needs S; key without S holds the key for one frame.
                Frames(Seconds(words, 1, -1), new KeyCode[0], null);
                break;
            case "key":
                KeyCode key;
                if (words.Length < 2 || !Enum.TryParse(words[1], out key))
                {
                    throw new FormatException("key K [S]: K is a KeyCode name");
                }
                Frames(Seconds(words, 2, 1), new[] { key }, null);
                break;
            case "click":
                Click(words.Length > 1 ? words[1] : "");
                break;
            case "swipe":
                Swipe(words.Length > 1 ? words[1] : "");
                break;
            case "tap":
                // The centre of the 1152 x 2048 canvas. On the phone platforms,
                // GameRoot.InputDetect takes a Began then an Ended at the same point, with no
                // movement, as a tap, and a tap swaps the roles.
                Vector2 at = new Vector2(576, 1024);
                Frames(1, new KeyCode[0], Touch(at, Vector2.zero, TouchPhase.Began));
                Frames(1, new KeyCode[0], Touch(at, Vector2.zero, TouchPhase.Ended));
                break;
            case "show":
                Show();
                break;
            default:
                throw new FormatException("commands: wait S, key K [S], click NAME, swipe up|down|left|right, tap, show, quit");
        }
    }

    // Frames for S seconds; with no S, `fallback` frames (-1: S is required).
    private static int Seconds(string[] words, int index, int fallback)
    {
        float seconds;
        if (words.Length > index && float.TryParse(words[index], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            // 60 frames a second, at least one: 0.5 gives 30 frames, and 0.001 or a negative
            // number gives 1. The number is read with invariant culture, so "1.5" and not "1,5".
            return Math.Max(1, (int)Math.Round(seconds * 60));
        }
        if (fallback < 0)
        {
            throw new FormatException(words[0] + " S: S is a number of seconds");
        }
        return fallback;
    }

    private static void Frames(int count, KeyCode[] keys, Touch[] touches)
    {
        // Stops early once the game asks to quit.
        for (int i = 0; i < count && !Application.quitRequested; i++)
        {
            Input.SetFrame(keys, touches ?? new Touch[0]);
            Engine.RunFrame();
        }
        // Keys and touches are let go at the end of a command, so that the next one is a new press.
        Input.SetFrame(new KeyCode[0], new Touch[0]);
    }

    private static Touch[] Touch(Vector2 position, Vector2 delta, TouchPhase phase)
    {
        Touch touch = new Touch();
        touch.position = position;
        touch.deltaPosition = delta;
        touch.phase = phase;
        return new[] { touch };
    }

    private static void Swipe(string direction)
    {
        Vector2 delta;
        switch (direction)
        {
            // 120 units passes both swipe tolerances in GameRoot.InputDetect (4 on Android, 10 on
            // iPhone). The Ended point lies 120 from the start, so a swipe never counts as a tap.
            case "up": delta = new Vector2(0, 120); break;
            case "down": delta = new Vector2(0, -120); break;
            case "left": delta = new Vector2(-120, 0); break;
            case "right": delta = new Vector2(120, 0); break;
            default: throw new FormatException("swipe up|down|left|right");
        }
        Vector2 start = new Vector2(576, 1024);
        Frames(1, new KeyCode[0], Touch(start, Vector2.zero, TouchPhase.Began));
        Frames(1, new KeyCode[0], Touch(start + delta, delta, TouchPhase.Moved));
        Frames(1, new KeyCode[0], Touch(start + delta, Vector2.zero, TouchPhase.Ended));
    }

    // Clicks the active Button whose object is named NAME, then runs the frame in which the click happens.
    // A panel shown in the last frame's Update starts first, as in Unity, where its Start comes before the click.
    private static void Click(string name)
    {
        Button button = null;
        // Tree holds only active objects, parents first; when several match, the last one found is
        // clicked.
        foreach (Transform t in Tree(root.transform))
        {
            Button b = t.GetComponent<Button>();
            if (t.name == name && b != null && b.enabled)
            {
                button = b;
            }
        }
        if (button == null)
        {
            Console.WriteLine("no active button " + name);
            return;
        }
        Engine.StartNew();
        try
        {
            button.onClick.Invoke();
        }
        catch (Exception e)
        {
            // A handler's exception is reported, and the frame of the click still runs.
            Engine.Report(e);
        }
        Frames(1, new KeyCode[0], null);
    }

    // The active objects under the Canvas, parents first.
    private static List<Transform> Tree(Transform from)
    {
        List<Transform> list = new List<Transform>();
        // An inactive object hides its whole subtree, the starting object included.
        if (from.gameObject.activeInHierarchy)
        {
            list.Add(from);
            for (int i = 0; i < from.childCount; i++)
            {
                list.AddRange(Tree(from.GetChild(i)));
            }
        }
        return list;
    }

    // The screen as text.
    private static void Show()
    {
        // Pending log lines come out before the state lines.
        Debug.Flush();
        Console.WriteLine("state: " + (root.curState == null ? "none" : root.curState.GetType().Name) + "  mode: " + root.gameMode);
        List<string> panels = new List<string>();
        for (int i = 0; i < root.transform.childCount; i++)
        {
            Transform child = root.transform.GetChild(i);
            // Only direct children of the Canvas are listed, with their own active flag set and a
            // name ending in "Panel".
            if (child.gameObject.activeSelf && child.name.EndsWith("Panel"))
            {
                panels.Add(child.name + Shown(child));
            }
        }
        Console.WriteLine("panels: " + string.Join(" ", panels));
        List<string> buttons = new List<string>();
        foreach (Transform t in Tree(root.transform))
        {
            if (t.GetComponent<Button>() != null)
            {
                buttons.Add(t.name);
            }
        }
        Console.WriteLine("buttons: " + string.Join(" ", buttons));
        foreach (Transform t in Tree(root.transform))
        {
            Text text = t.GetComponent<Text>();
            if (text != null && text.enabled)
            {
                Console.WriteLine("text " + t.name + ": " + text.text.Replace("\n", "\\n"));
            }
        }
        Transform menuBG = root.transform.Find("MenuPanel/BG");
        // Only when MenuPanel/BG is active in the hierarchy; BG must then carry a SpriteRenderer.
        Console.WriteLine("colours: menu " + (menuBG != null && menuBG.gameObject.activeInHierarchy ? Hex(menuBG.GetComponent<SpriteRenderer>().material.color) : "none")
            + "  background " + Hex(root.bgColor) + "  walls " + Hex(root.wallColor));
        List<Transform> maps = new List<Transform>();
        for (int i = 0; i < root.transform.childCount; i++)
        {
            Transform child = root.transform.GetChild(i);
            if (child.gameObject.activeSelf && child.GetComponent<MapCpnt>() != null)
            {
                maps.Add(child);
            }
        }
        // Lowest map first.
        maps.Sort((a, b) => a.localPosition.y.CompareTo(b.localPosition.y));
        Console.WriteLine("maps: " + string.Join(" ", maps.ConvertAll(m => m.name + "@" + m.localPosition.y)));
        Role("white", root.roleMain);
        Role("black", root.roleOff);
        GameDataBase data = root.testData;
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "camera: {0:F0}  meters: {1}  score: {2}  top: {3}  perfect: {4}  changes: {5}",
            Camera.main.transform.localPosition.y, data.meters, data.totalScore, data.topScore, data.totalComboHit, data.changeModeNum));
        AudioSource bgm = Camera.main.GetComponent<AudioSource>();
        bool playing = bgm != null && bgm.isPlaying && !bgm.mute && AudioListener.volume > 0;
        Console.WriteLine("music: " + (playing ? bgm.clip.name : "none") + "  heard: " + string.Join(" ", AudioSource.heard));
        // Cleared so each show lists only the sounds heard since the one before.
        AudioSource.heard.Clear();
    }

    // A panel's active pictures: its children that are neither a button nor a text.
    private static string Shown(Transform panel)
    {
        List<string> names = new List<string>();
        for (int i = 0; i < panel.childCount; i++)
        {
            Transform child = panel.GetChild(i);
            if (child.gameObject.activeSelf && child.GetComponent<Button>() == null && child.GetComponent<Text>() == null)
            {
                names.Add(child.name);
            }
        }
        return names.Count == 0 ? "" : " (" + string.Join(" ", names) + ")";
    }

    private static string Hex(Color c)
    {
        // Channels run 0..1 and are scaled to 0..255 and rounded, with alpha dropped: r 0.5 gives
        // 127.5, which rounds to 128 and prints "80".
        return string.Format("#{0:X2}{1:X2}{2:X2}", (int)Math.Round(c.r * 255), (int)Math.Round(c.g * 255), (int)Math.Round(c.b * 255));
    }

    private static void Role(string label, RoleCpnt role)
    {
        // Nothing is printed before the roles exist.
        if (role != null)
        {
            Vector3 p = role.transform.localPosition;
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}: ({1:F0}, {2:F0}) {3}{4}", label, p.x, p.y,
                role.curState == null ? "" : role.curState.GetType().Name, role.key != null && role.key.activeSelf ? " key" : ""));
        }
    }
}
