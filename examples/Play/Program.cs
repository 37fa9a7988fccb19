// examples/Play: does the engine's part for the game's scripts, as Unity would. It loads the scenes of the
// build order and builds their objects as a scene file would, runs frames, feeds keys, axes and contacts and
// presses buttons, from commands typed one a line; after each it prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Game
{
    /// <summary>
    /// Tags whose objects get Dialogue, Interact and an Animator in Place; intro and talk get only
    /// a Dialogue.
    /// </summary>
    static readonly string[] talkers = { "item", "interactive", "info", "enemy", "wigglyboy" };
    /// <summary>
    /// Every place command as typed, kept for the whole run; Build replays them on each scene load,
    /// so an object must be placed before its scene is entered.
    /// </summary>
    readonly List<string> placed = new List<string>();
    /// <summary>
    /// Refilled on each scene load; a later button with the same name replaces the earlier one.
    /// </summary>
    readonly Dictionary<string, Button> buttons = new Dictionary<string, Button>();
    /// <summary>
    /// Whether each object's last contact was a touch (trigger), so leave sends the matching Exit;
    /// leave before any touch or bump throws KeyNotFoundException.
    /// </summary>
    readonly Dictionary<string, bool> contacts = new Dictionary<string, bool>();
    public readonly AudioMixer mixer = new AudioMixer();
    public MainMenu mainMenu;
    public PlayerController player;
    public DialogueManager dm;
    GameObject alert, menu;

    public Game()
    {
        SceneManager.buildOrder = new[] { "MainMenu", "Desert", "Cave", "Credits", "CallHome" };
        // Each load first removes every object and then calls Build, so a scene is always rebuilt
        // from scratch.
        SceneManager.sceneLoaded = Build;
        // isPlaying is static and stays false after a Quit, so each new Game sets it back.
        Application.isPlaying = true;
        // Index 0 is MainMenu; outside a frame the load happens at once, so the menu exists when
        // the constructor returns.
        SceneManager.LoadScene(0);
    }

    static void Main()
    {
        var game = new Game();
        Console.WriteLine(game.Status());
        string line;
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
        {
            // A bad command (missing word, unknown key, text that isn't a number) throws out of
            // Run and is printed after a question mark; errors inside frame callbacks are printed
            // by the engine instead.
            try { Console.WriteLine(game.Run(line)); }
            catch (Exception e) { Console.WriteLine("? " + e.Message); }
        }
    }

    /// <summary>Carries out one command and returns what the screen shows after it.</summary>
    public string Run(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w.FirstOrDefault())
        {
            case "place": placed.Add(line); break;
            case "touch": case "bump": Contact(w[1], w[0] == "touch", "Enter"); break;
            case "leave": Contact(w[1], contacts[w[1]], "Exit"); break;
            // The click runs inside a frame, so a scene it loads comes in at that frame's end; a
            // hidden or unknown button still costs a frame.
            case "press": Engine.RunFrame(() => { if (buttons.TryGetValue(w[1], out var b) && b.gameObject.activeInHierarchy) b.onClick(); }); break;
            case "volume": Engine.RunFrame(() => mainMenu.GetComponent<SettingsMenu>().SetVolume(Number(w[1]))); break;
            case "key":
                // Parsed ignoring case; held for this one frame only, so GetKey sees it just in
                // that frame's callbacks.
                Input.keysHeld.Add(Enum.Parse<KeyCode>(w[1], true));
                Engine.RunFrame();
                Input.keysHeld.Clear();
                break;
            case "move":
                // move 1 0.5 2 holds Horizontal at 1 and Vertical at 0.5 for two frames, then
                // clears both; the count defaults to one.
                Input.axes["Horizontal"] = Number(w[1]);
                Input.axes["Vertical"] = Number(w[2]);
                Frames(w.Length > 3 ? int.Parse(w[3]) : 1);
                Input.axes.Clear();
                break;
            case "wait": Frames(int.Parse(w[1])); break;
        }
        return Status();
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.RunFrame();
    }

    /// <summary>A contact between the player and the object, told to both sides as the physics engine does.</summary>
    void Contact(string name, bool trigger, string phase)
    {
        // Only objects that are on are found; a missing name still records the contact, but the
        // frame sends nothing.
        var other = GameObject.Find(name);
        contacts[name] = trigger;
        Engine.RunFrame(() =>
        {
            if (!other || !player) return;
            var kind = trigger ? "OnTrigger" : "OnCollision";
            // Messages such as OnTriggerEnter2D or OnCollisionExit2D; a trigger passes the other
            // side's Collider2D, a collision wraps its GameObject, player side first.
            player.gameObject.SendMessage(kind + phase + "2D", trigger ? other.GetComponent<Collider2D>() : new Collision2D(other));
            other.SendMessage(kind + phase + "2D", trigger ? player.GetComponent<Collider2D>() : new Collision2D(player.gameObject));
        });
    }

    void Build(Scene scene)
    {
        // Clearing mainMenu makes Status take the play-scene branch; player and dm keep their last
        // values through menu scenes.
        buttons.Clear();
        mainMenu = null;
        if (scene.name == "MainMenu" || scene.name == "Credits") BuildMenu(scene.name == "Credits");
        else BuildPlayer();
        foreach (var line in placed)
        {
            // Split at the first colon only: place Desert radio talk 0 0 : Hello|Bye gives the
            // sentences Hello and Bye; with no colon there are none.
            var parts = line.Split(':', 2);
            var w = parts[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w[1] == scene.name) Place(w, parts.Length > 1 ? parts[1].Trim().Split('|') : new string[0]);
        }
    }

    void BuildMenu(bool credits)
    {
        var screen = new GameObject("Menu");
        mainMenu = screen.AddComponent<MainMenu>();
        mainMenu.animator = screen.AddComponent<Animator>();
        screen.AddComponent<SettingsMenu>().audioMixer = mixer;
        AddButton(screen, "Play", mainMenu.PlayGame);
        AddButton(screen, "Load", mainMenu.LoadGame);
        AddButton(screen, "Quit", mainMenu.QuitGame);
        AddButton(screen, "Options", mainMenu.ChangeMenu);
        AddButton(screen, "Back", credits ? mainMenu.BackCredits : mainMenu.BackMenu);
        AddButton(screen, "Credits", mainMenu.ChangeCredits);
    }

    void BuildPlayer()
    {
        var body = new GameObject("Player") { tag = "Player" };
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<Collider2D>();
        // The body has no Animator, so GetComponentInChildren on the player finds this child's.
        var sprite = AddChild(body, "Player");
        sprite.AddComponent<Animator>();
        AddChild(sprite, "cactusHat").SetActive(false);
        // Its Start runs only at the next frame, by which time the fields below are filled.
        player = body.AddComponent<PlayerController>();
        player.interactioinAlert = alert = new GameObject("Alert");
        player.interactioinMenu = menu = new GameObject("InteractionMenu");
        AddButton(menu, "Look", player.StartDialog).gameObject.tag = "main";
        player.interactBtn = AddButton(menu, "Interact", player.Interact);
        AddButton(menu, "Close", player.closeMenu);
        var box = player.dialogBox = new GameObject("DialogBox");
        // Kept off the box, so hiding the box does not stop its updates and coroutines, which run
        // only while it is on in the hierarchy.
        dm = new GameObject("DialogueManager").AddComponent<DialogueManager>();
        dm.dialogBox = box;
        dm.animator = box.AddComponent<Animator>();
        dm.nameText = AddChild(box, "Name").AddComponent<Text>();
        dm.dialogueText = AddChild(box, "Sentence").AddComponent<Text>();
        dm.continueBtn = AddButton(box, "Continue", dm.DisplayNextSentence);
        alert.SetActive(false);
        menu.SetActive(false);
        box.SetActive(false);
    }

    /// <summary>place SCENE NAME TAG X Y [needs=A,B] [to=SCENE] [: line|line]</summary>
    void Place(string[] w, string[] lines)
    {
        // w is place, scene, name, tag, X, Y, then options; place Cave Desert spawn 4 2 makes an
        // object named Desert tagged spawn at (4, 2).
        var o = new GameObject(w[2]) { tag = w[3] };
        o.transform.position = new Vector3(Number(w[4]), Number(w[5]), 0f);
        o.AddComponent<Collider2D>();
        // A hidden child named after the object plus Inside, e.g. fireInside.
        AddChild(o, w[2] + "Inside").SetActive(false);
        // Kept as typed: needs=ROPE,Keys gives ROPE and Keys; without needs= the list is empty,
        // not null.
        var needs = w.FirstOrDefault(s => s.StartsWith("needs="))?.Substring(6).Split(',') ?? new string[0];
        var dialogue = talkers.Contains(w[3]) || w[3] == "intro" || w[3] == "talk" ? o.AddComponent<Dialogue>() : null;
        if (dialogue != null)
        {
            dialogue.name = w[2];
            dialogue.sentences = lines;
        }
        if (talkers.Contains(w[3]))
        {
            o.AddComponent<Interact>().requiredItems = needs;
            o.AddComponent<Animator>();
        }
        if (w[3] == "exit")
        {
            var changer = o.AddComponent<SceneChanger>();
            changer.requiredItems = needs;
            changer.targetScene = w.FirstOrDefault(s => s.StartsWith("to="))?.Substring(3);
        }
        if (w[3] == "intro") o.AddComponent<runDialogs>().dm = dm;
        if (w[3] == "talk")
        {
            var trigger = o.AddComponent<DialogueTrigger>();
            trigger.dialogue = dialogue;
            // Keyed by the object's name, so press radio clicks the radio itself.
            buttons[w[2]] = o.AddComponent<Button>();
            buttons[w[2]].onClick = trigger.TriggerDialogue;
        }
        if (w[2] == "FogCloud") o.AddComponent<ParticleSystem>();
    }

    static GameObject AddChild(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    Button AddButton(GameObject parent, string name, Action onClick)
    {
        var button = AddChild(parent, name).AddComponent<Button>();
        button.onClick = onClick;
        return buttons[name] = button;
    }

    public string Status()
    {
        var scene = SceneManager.GetActiveScene().name;
        // Menu scenes show only the options flag and the mixer volume, 0 until set.
        if (mainMenu)
            return $"[{scene}] options {(mainMenu.animator.GetBool("IsOptions") ? "on" : "off")}, volume {(mixer.GetFloat("Volume", out var v) ? v : 0f)}";
        var box = dm.dialogBox.active ? $"box: {dm.nameText.text}: \"{dm.dialogueText.text}\"" : "box shut";
        // alert and menu are not the player's children, so they stay readable after the player is
        // destroyed.
        var body = player ? $"player at ({player.transform.position.x:0.00}, {player.transform.position.y:0.00}) scale {player.transform.localScale.y:0.000}" : "player gone";
        var inventory = player && player.inventory != null ? string.Join(", ", player.inventory) : "";
        return $"[{scene}] {box} | alert {(alert.active ? "on" : "off")}, menu {(menu.active ? "on" : "off")}, Interact {(player.interactBtn.gameObject.active ? "on" : "off")} | {body} | inventory: {inventory}";
    }
}
