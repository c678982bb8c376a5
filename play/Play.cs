// The start: does what the engine and the scene files would do for the game's scripts. It builds the
// three scenes in code, plays one frame of 0.1 s for each line of standard input (keys held, buttons
// clicked, contacts with the chest) and prints a line of what the screen shows after each frame.
// Sprites and clips are blank placeholders named after the fields that hold them.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Registers a builder for each scene with Engine and loads the title, so Start has to run before
/// Frame. Each input line is used twice: words that parse as a KeyCode become the frame's held
/// keys, and inside the frame's event step the same words act as contact messages to the player or
/// as clicks on buttons. Clicks go through the shared buttons list, which each builder empties and
/// refills, so only the loaded scene's buttons can fire. Screen then finds objects by name in
/// Engine.Objects, so it relies on the names the builders give.
/// </summary>
public static class Play
{
    public const float FrameLength = 0.1f;
    /// <summary>
    /// A word equal to an entry's method clicks it only while that button is active; in SampleScene
    /// backscene belongs to both BackButton and EndBackButton, so it reaches Pause once for each of
    /// them that is active.
    /// </summary>
    static readonly List<(GameObject button, GameObject target, string method)> buttons = new List<(GameObject, GameObject, string)>();

    public static void Main()
    {
        Start();
        for (string line; (line = Console.ReadLine()) != null;)
            Console.WriteLine(Frame(line));
    }

    public static void Start()
    {
        Engine.Scenes["Main"] = TitleMenu;
        Engine.Scenes["PlayerSelect"] = PlayerSelect;
        Engine.Scenes["SampleScene"] = SampleScene;
        Engine.Load("Main");
    }

    /// <summary>One frame from a line of input; returns the screen line.</summary>
    public static string Frame(string line)
    {
        // Empty entries are dropped, so a blank line is a frame with no keys and no events, which
        // just lets time pass.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var keys = new List<KeyCode>();
        foreach (var w in words)
            if (Enum.TryParse(w, out KeyCode key)) keys.Add(key);
        // The callback runs after due Start calls and before Update, so the same frame's Update
        // already sees a click or contact.
        Engine.Frame(FrameLength, keys, () =>
        {
            foreach (var w in words)
            {
                if (w.StartsWith("OnTrigger"))
                    Find("Player")?.SendMessage(w, Find("Chest").GetComponent<Collider2D>());
                foreach (var (button, target, method) in buttons.ToArray())
                    if (method == w && button.activeSelf)
                        target.SendMessage(method);
            }
        });
        return Screen();
    }

    public static GameObject Find(string name) => Engine.Objects.Find(o => o.name == name);

    static string Screen()
    {
        if (Engine.Scene == "PlayerSelect")
            return "PlayerSelect character=" + Find("Character").GetComponent<Image>().sprite?.name;
        if (Engine.Scene != "SampleScene")
            return Engine.Scene;
        var world = Find("World");
        // Trees are the objects in Objects whose parent is World's transform; the Tree prefab is
        // not in Objects, so it never counts.
        int trees = Engine.Objects.FindAll(o => o.transform.parent == world.transform).Count;
        return "SampleScene time=" + Find("Time").GetComponent<Text>().text
            + " world=" + world.GetComponent<SpriteRenderer>().sprite?.name
            + " rotation=" + world.transform.rotation.eulerAngles.z.ToString("0.##")
            + " trees=" + trees
            + " facing=" + (Find("Player").transform.localScale.x < 0 ? "left" : "right")
            + " pause=" + (Find("PlayButton").activeSelf ? "shown" : "hidden")
            + " end=" + (Find("Black").activeSelf ? "shown" : "hidden")
            + " timeScale=" + Time.timeScale;
    }

    static Sprite Art(string name) => new Sprite { name = name };

    static GameObject Button(string name, GameObject target, string method, bool active = true)
    {
        var button = new GameObject(name);
        button.SetActive(active);
        buttons.Add((button, target, method));
        return button;
    }

    static void Menu(params string[] methods)
    {
        var menu = new GameObject("Menu");
        // The AudioSource is added while the arguments are evaluated, before NextScene, so it is
        // already on the menu when NextScene's Awake runs.
        menu.AddComponent<NextScene>(("HitClip", new AudioClip { name = "HitClip" }), ("HitSource", menu.AddComponent<AudioSource>()));
        foreach (var method in methods)
            Button(method + "Button", menu, method);
    }

    static void TitleMenu()
    {
        // Each builder clears the list first, because Engine.Load replaces only Objects and this
        // static list would otherwise keep the last scene's buttons.
        buttons.Clear();
        Menu("Next");
    }

    static void PlayerSelect()
    {
        buttons.Clear();
        var character = new GameObject("Character");
        character.AddComponent<Image>().sprite = Art("a");
        character.AddComponent<ChangePlayer>(("a", Art("a")), ("b", Art("b")), ("c", Art("c")), ("d", Art("d")),
            ("HitClip", new AudioClip { name = "HitClip" }), ("HitSource", character.AddComponent<AudioSource>()));
        Button("NextCharButton", character, "nextchar");
        Button("BackCharButton", character, "backchar");
        Menu("Nexttoplay", "back");
    }

    static void SampleScene()
    {
        buttons.Clear();
        var world = new GameObject("World");
        var player = new GameObject("Player");
        var chest = new GameObject("Chest") { tag = "Chest" };
        var time = new GameObject("Time");
        var pause = new GameObject("Pause");
        new GameObject("Push").AddComponent<push>();

        var black = new GameObject("Black");
        black.SetActive(false);
        var endBack = Button("EndBackButton", pause, "backscene", false);
        world.AddComponent<SpriteRenderer>().sprite = Art("WorldA");
        world.AddComponent<WorldEvo>(("WorldA", Art("WorldA")), ("WorldB", Art("WorldB")), ("WorldC", Art("WorldC")),
            ("WorldD", Art("WorldD")), ("WorldE", Art("WorldE")), ("black", black), ("back", endBack));

        var tree = new GameObject("Tree");
        // Out of Objects it gets no Start or Update and cannot be found by name;
        // CharacterController only holds it under item.treeRigid.
        Engine.Objects.Remove(tree); // a prefab, not in the scene
        tree.AddComponent<SpriteRenderer>().sprite = Art("treeRigid");
        player.AddComponent<CharacterController>(("vary.world", world), ("vary.speed", 30f), ("vary.plantSpeed", 0.25f), ("item.treeRigid", tree));
        chest.AddComponent<Collider2D>();
        pause.AddComponent<Pause>(("playbtn", Button("PlayButton", pause, "startbtn")), ("backbtn", Button("BackButton", pause, "backscene")));
        time.AddComponent<Text>();
        time.AddComponent<TimeManager>();
    }
}
