// The start: does Unity's part on the stand-in engine. It lays out the cover (scene 0) and the level
// (scene 1) as Unity's inspector would wire them, runs frames of 1/60 s and hands on typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Begin();
        string line = "";
        // Stops when Command has set Application.hasQuit through a script, or when input ends. In
        // the first case Command has already printed quit, so only the end of input prints it
        // here.
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
            Console.WriteLine(Command(line));
        if (line == null)
            Console.WriteLine("quit");
    }

    public static void Begin()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // The list is cleared first because Begin runs again in tests. A builder's position in the
        // list is its build index, so Cover is scene 0 and Level is scene 1.
        SceneManager.sceneBuilders.Clear();
        SceneManager.sceneBuilders.AddRange(new Action[] { Cover, Level });
        SceneManager.LoadScene(0);
        PlayerLoop.RunFrame(1f / 60);
    }

    public static string Command(string line)
    {
        // Splits at the first space only, so a name such as Main Camera stays whole.
        string[] words = line.Trim().Split(' ', 2);
        string verb = words[0], name = words.Length == 2 ? words[1] : "";
        GameObject target = Find(name);
        int frames = 1;
        if (verb is "press" or "hover" && target == null)
            return $"nothing named {name} is shown";
        // The flag lasts one frame, because RunFrame clears it at its end.
        if (verb == "click")
            Input.leftButtonDown = true;
        else if (verb == "press")
            target.GetComponent<Button>()?.onClick.Invoke();
        else if (verb == "hover")
        {
            // Reaches every component that has an OnMouseEnter method, then the first
            // pointer-enter handler, if there is one.
            target.SendMessage("OnMouseEnter");
            target.GetComponent<IPointerEnterHandler>()?.OnPointerEnter(new PointerEventData());
        }
        else if (verb != "wait" || !int.TryParse(name, out frames))
            return "commands: click, press NAME, hover NAME, wait N";
        // An unknown verb, or wait without an integer, has already returned the help text without
        // running a frame. A press that quit the game returns here before any frame runs.
        if (Application.hasQuit)
            return "quit";
        // Click, press and hover run one frame so their effect shows in the report. Wait N runs N
        // frames, and zero or less runs none.
        for (int i = 0; i < frames; i++)
            PlayerLoop.RunFrame(1f / 60);
        // Reports the scene index, then each shown object as name and position to two decimals.
        // Tilt is added only for a nonzero z angle, and scale only when the x scale is not 1.
        return $"scene {SceneManager.activeScene}: " + string.Join(", ", SceneManager.objects.Where(o => o.activeSelf).Select(o => o.transform).Select(t =>
            $"{t.name} ({t.position.x:F2}, {t.position.y:F2}, {t.position.z:F2})"
            + (t.eulerAngles.z != 0 ? $" tilt {t.eulerAngles.z:F2}" : "") + (t.localScale.x != 1 ? $" scale {t.localScale.x:F2}" : "")));
    }

    /// <summary>
    /// Hidden objects are never found, so null also means not shown. With duplicate names, such as
    /// the two Pipes, the object added earliest wins.
    /// </summary>
    public static GameObject Find(string name) => SceneManager.objects.FirstOrDefault(o => o.activeSelf && o.name == name);

    static GameObject Add(string name, params Component[] components)
    {
        var o = new GameObject(name, components);
        SceneManager.objects.Add(o);
        return o;
    }

    /// <summary>
    /// The object is registered but inactive, so frames skip it and Find misses it until
    /// SetActive(true).
    /// </summary>
    static GameObject Hidden(string name, params Component[] components)
    {
        GameObject o = Add(name, components);
        o.SetActive(false);
        return o;
    }

    static void Cover()
    {
        Add("Main Camera", new Camera()).transform.position.z = -10;
        var start = new ReloadScene();
        Add("Start", start, new Button()).GetComponent<Button>().onClick.AddListener(start.Reload);
        Add("Tips", new Button(), new AudioSource(), new ClickAudio(),
            new CoverTips { Black = Hidden("Black"), Covertips = Hidden("Covertips"), Confirm = Hidden("Confirm") });
        Add("Quit", new Button(), new AudioSource(), new ClickAudio(), new Quit());
    }

    static void Level()
    {
        Add("Main Camera", new Camera()).transform.position.z = -10;
        // speed[i] pairs with bgTransform[i]. The seven layer objects, PG included, enter the
        // scene before Background, since the initializer runs before Add.
        Add("Background", new background
        {
            speed = new List<float> { 0.1f, 0.2f, 0.3f, 0.4f, 0.5f, 0.6f, 0.7f },
            bgTransform = new[] { "Layer1", "Layer2", "Layer3", "Layer4", "Layer5", "Layer6", "PG" }.Select(name => Add(name).transform).ToList()
        });
        var retry = new ReloadScene();
        var finish = new ReloadCover();
        // These calls must come before the scripts below read retry.gameObject and
        // finish.gameObject, which stay null until their GameObject is built.
        Hidden("Retry", retry, new Button()).GetComponent<Button>().onClick.AddListener(retry.Reload);
        Hidden("Finish", finish, new Button()).GetComponent<Button>().onClick.AddListener(finish.Reload);
        Add("Bird", new Collider2D { size = new Vector2(0.5f, 0.5f) }, new Rigidbody2D(), new AudioSource(),
            new bird_controller { Force = 3, UIFinish = finish.gameObject }).tag = "Player";
        // Two 1×7 pipes sit at x = 3. The top one at y = 4.5 is solid and spans y 1 to 8; the
        // bottom one at -4.5 is a trigger spanning -8 to -1, leaving a gap from -1 to 1.
        foreach (float y in new[] { 4.5f, -4.5f })
            Add("Pipe", new Collider2D { size = new Vector2(1, 7), isTrigger = y < 0 }, new Movement(), new pipe_controller
            {
                brokekey1 = new GameObject("Piece1", new Rigidbody2D()),
                brokekey2 = new GameObject("Piece2", new Rigidbody2D()),
                UIretry = retry.gameObject
            }).transform.position = new Vector3(3, y, 0);
        Add("hou", new Collider2D { size = new Vector2(1, 20), isTrigger = true }, new Movement()).transform.position.x = 6;
        Add("UI", new UI_controller { UIretry = retry.gameObject, UIblack = Hidden("Black") });
    }
}
