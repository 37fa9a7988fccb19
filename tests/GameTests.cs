/*
 * Each test types place commands before press Play, because Build creates placed objects only when
 * their scene loads, then plays with contacts, keys and presses and checks objects, dialogue text,
 * inventory and the save file. A fresh Game loads MainMenu, which removes the previous test's
 * objects, and a fresh temporary folder means no save exists at first. Use, InteractShown and Look
 * wrap the usual run of touch, E, a menu button and leave. Tests run one at a time because the
 * engine, input, scene manager and application keep static state.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through examples/Play's commands, as a player types them, each test with its own
/// save folder, and checks what the game's scripts did.</summary>
public class GameTests
{
    readonly Game game;

    public GameTests()
    {
        // Set before the Game is built so every save read or written goes to this test's empty
        // folder.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        game = new Game();
    }

    void Run(params string[] commands)
    {
        foreach (var command in commands) game.Run(command);
    }

    static string Scene => SceneManager.GetActiveScene().name;
    static string SavePath => Application.persistentDataPath + "/player.crdata";
    /// <summary>
    /// Find returns only active objects, so false means hidden, destroyed or never built.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name);
    string Sentence => game.dm.dialogueText.text;

    /// <summary>
    /// Touch, then E to open the menu, then Interact, then leave, each its own frame.
    /// </summary>
    void Use(string name) => Run("touch " + name, "key E", "press Interact", "leave " + name);

    bool InteractShown(string name)
    {
        Run("touch " + name, "key E");
        // Read right after E, before Escape closes the menu.
        bool shown = game.player.interactBtn.gameObject.active;
        Run("key Escape", "leave " + name);
        return shown;
    }

    string Look(string name)
    {
        // The press shows two letters and each waited frame one more, so 60 frames finish any
        // sentence up to 62 letters.
        Run("touch " + name, "key E", "press Look", "wait 60", "leave " + name);
        return Sentence;
    }

    [Fact]
    public void RequirementCheck_IgnoresCase_CountsEachItemOnce_EmptyInventoryPassesOnlyWithNoNeeds()
    {
        // crate needs nothing and passes with an empty inventory; safe needs Keys; bag needs ROPE
        // and passes after picking up rope, so case is ignored; box still fails though two ropes
        // were picked up, since it also needs Keys.
        Run("place Desert crate interactive 0 0", "place Desert safe interactive 0 0 needs=Keys", "place Desert bag interactive 0 0 needs=ROPE",
            "place Desert box interactive 0 0 needs=ROPE,Keys", "place Desert rope item 0 0", "place Desert rope item 1 0", "press Play");
        Assert.True(InteractShown("crate"));
        Assert.False(InteractShown("safe"));
        Use("rope");
        Use("rope");
        Assert.True(InteractShown("bag"));
        Assert.False(InteractShown("box"));
    }

    [Fact]
    public void TalkObject_StartsItsDialogue_TypedALetterAFrame_ContinueShowsNext_PastTheLastShuts()
    {
        Run("place Desert radio talk 0 0 : Hello|Bye", "press Play", "press radio");
        Assert.Equal("radio", game.dm.nameText.text);
        // Two letters after the press frame: one when the coroutine starts, one from that frame's
        // coroutine step.
        Assert.Equal("He", Sentence);
        Assert.Same(game.dm.continueBtn, Button.selected);
        // Continue cuts Hello short and starts Bye, again two letters in its frame.
        Run("wait 2", "press Continue");
        Assert.Equal("By", Sentence);
        // Five frames are more than the one letter left.
        Run("wait 5");
        Assert.Equal("Bye", Sentence);
        Run("press Continue");
        Assert.False(Shown("DialogBox"));
        Assert.False(game.dm.animator.GetBool("IsOpen"));
    }

    [Fact]
    public void IntroObject_PlaysItsDialogue_WhenItsSceneStarts()
    {
        // Behaviours start only in a frame, so nothing plays until wait 1.
        Run("place Desert intro intro 0 0 : Where am I?", "press Play", "wait 1");
        Assert.Equal("intro", game.dm.nameText.text);
        Assert.Equal("Wh", Sentence);
    }

    [Fact]
    public void Walking_AxesSetVelocityAndFacing_UpShrinksDownGrowsWithinBounds_MenuStopsIt()
    {
        Run("place Desert crate info 0 0", "press Play", "move 1 0.5 2");
        var body = game.player.GetComponent<Rigidbody2D>();
        var sprite = game.player.GetComponentInChildren<Animator>().transform;
        // Velocity is 3 times each axis.
        Assert.Equal((3f, 0.75f), (body.velocity.x, body.velocity.y));
        // Moving right flips the sprite to scale x -1; moving left sets it back to 1.
        Assert.Equal(-1f, sprite.localScale.x);
        Assert.Equal(0.995f, game.player.transform.localScale.y, 4);
        Run("move -1 0");
        Assert.Equal(1f, sprite.localScale.x);
        Run("move 0 1 100");
        // After 100 frames the y scale stops at 0.7 going up and at 1 going down, its bounds.
        Assert.Equal(0.7f, game.player.transform.localScale.y, 4);
        Run("move 0 -1 100");
        Assert.Equal(1f, game.player.transform.localScale.y, 4);
        Run("touch crate", "key E");
        var at = game.player.transform.position;
        // With the interaction menu open the axes move the player nowhere.
        Run("move 1 1 5");
        Assert.Equal((at.x, at.y), (game.player.transform.position.x, game.player.transform.position.y));
    }

    [Fact]
    public void Contact_ShowsAlert_EOpensMenu_EscapeCloses_LeaveHides_EnemyRemovesPlayerOnlyByCollision()
    {
        Run("place Desert sign info 0 0", "place Desert enemy enemy 0 0 needs=Beans", "place Desert rope item 0 0", "press Play");
        Run("touch rope", "key E", "press Interact", "key E");
        Assert.False(Shown("InteractionMenu"));
        Run("leave rope", "touch sign");
        Assert.True(Shown("Alert"));
        Run("key E");
        Assert.True(Shown("InteractionMenu"));
        Assert.False(Shown("Alert"));
        Assert.False(Shown("Interact"));
        Assert.Equal("Look", Button.selected.name);
        Run("key Escape");
        Assert.False(Shown("InteractionMenu"));
        Assert.True(Shown("Alert"));
        Run("leave sign");
        Assert.False(Shown("Alert"));
        Run("key E");
        Assert.False(Shown("InteractionMenu"));
        // enemy needs Beans, which the player lacks, so no Interact; a touch leaves the player
        // alive while a bump destroys it.
        Assert.False(InteractShown("enemy"));
        Assert.True(game.player);
        Run("bump enemy");
        Assert.False(game.player);
    }

    [Fact]
    public void InteractButton_PicksUpItems_MakesTheHat_OpensTheToolBox_CutsTheVegetation_CallsHome()
    {
        Run("place Desert rope item 0 0", "place Desert cactus item 0 0", "place Desert toolBox interactive 0 0",
            "place Desert vegetation interactive 0 0", "place Desert HOME interactive 0 0", "press Play");
        Use("rope");
        Assert.Equal("Rope", game.dm.nameText.text);
        Assert.False(Shown("rope"));
        // The pickup is saved at once.
        Assert.Contains("\"rope\"", File.ReadAllText(SavePath));
        Use("cactus");
        Assert.True(Shown("cactusHat"));
        Use("toolBox");
        Use("vegetation");
        // Gives the vegetation's line time to finish typing.
        Run("wait 50");
        Assert.Equal("- You cut the Alien Plants with your Machete -", Sentence);
        Assert.False(Shown("vegetation"));
        // Items go in as they are gained, including the extras the scripts add: cactusHat, tools,
        // machete.
        Assert.Equal(new[] { "rope", "cactusHat", "cactus", "toolBox", "tools", "machete", "vegetation" }, game.player.inventory);
        Use("HOME");
        Assert.Equal("CallHome", Scene);
        // Calling home saves Desert as the scene.
        Assert.Contains("\"sceneName\":\"Desert\"", File.ReadAllText(SavePath));
    }

    [Fact]
    public void Look_ShowsTheLinesSwappedOnContact_ToolBoxAndWigglyboys()
    {
        Run("place Desert toolBox interactive 0 0", "place Desert wiggly wigglyboy 0 0 needs=berries", "place Desert berries item 0 0",
            "place Desert rope item 0 0", "place Desert cactus item 0 0", "press Play");
        Assert.Equal("Nice That's my ToolBox!", Look("toolBox"));
        Assert.Equal("Easy... easyy", Look("wiggly"));
        Use("berries");
        Assert.Equal("Go on guys, have some berries", Look("wiggly"));
        // A collision with the wigglyboy sets its tooClose flag and changes its later line.
        Run("bump wiggly", "leave wiggly");
        Assert.True(GameObject.Find("wiggly").GetComponent<Animator>().GetBool("tooClose"));
        Assert.Equal("Well... that didnt work", Look("wiggly"));
        Use("rope");
        Use("cactus");
        Assert.Equal("My toolbox!!", Look("toolBox"));
    }

    [Fact]
    public void Load_BringsTheSaveBack_OwnedObjectsGone_SpawnAtTheSceneLeft_HatOn_FogFaint_UnreadableSaveIsNull()
    {
        // Unreadable save: Load stays on MainMenu.
        File.WriteAllText(SavePath, "not json");
        Run("press Load");
        Assert.Equal("MainMenu", Scene);
        File.WriteAllText(SavePath, "{\"inventory\":[\"rope\",\"cactusHat\"],\"sceneName\":\"Cave\",\"lastScene\":\"Desert\"}");
        // The save holds rope and cactusHat, Cave as the scene and Desert as the one left; the
        // spawn object named Desert puts the player at (4, 2), and wait 1 lets Start run.
        Run("place Cave rope item 0 0", "place Cave Desert spawn 4 2", "place Cave FogCloud fog 0 0", "press Load", "wait 1");
        Assert.Equal("Cave", Scene);
        Assert.False(Shown("rope"));
        Assert.Equal((4f, 2f), (game.player.transform.position.x, game.player.transform.position.y));
        Assert.True(Shown("cactusHat"));
        Assert.Equal(0.1f, GameObject.Find("FogCloud").GetComponent<ParticleSystem>().main.startColor.a);
    }

    [Fact]
    public void Exit_WithTheRequiredItemsInExactCase_EachCountedOnce_SavesAndGoesToItsScene_ElseStays()
    {
        Run("place Desert rope item 0 0", "place Desert Rope item 0 0", "place Desert Rope item 0 0", "place Desert gate exit 0 0 to=Cave needs=Rope",
            "place Desert hatch exit 0 0 to=Cave needs=Rope,Keys", "press Play");
        // rope does not meet needs=Rope, so the gate holds.
        Use("rope");
        Run("bump gate", "leave gate");
        Assert.Equal("Desert", Scene);
        // Two Rope pickups still leave hatch short of Keys.
        Use("Rope");
        Use("Rope");
        Run("bump hatch", "leave hatch");
        Assert.Equal("Desert", Scene);
        // The gate now opens; the load happens at the frame's end, before the assertion.
        Run("bump gate");
        Assert.Equal("Cave", Scene);
        Assert.Contains("\"lastScene\":\"Desert\"", File.ReadAllText(SavePath));
    }

    [Fact]
    public void MainMenu_LoadWithNoSaveStays_OptionsAndBack_CreditsAndBack_Quit_Play()
    {
        // The temporary folder has no save yet.
        Run("press Load");
        Assert.Equal("MainMenu", Scene);
        Run("press Options");
        Assert.True(game.mainMenu.animator.GetBool("IsOptions"));
        Run("press Back");
        Assert.False(game.mainMenu.animator.GetBool("IsOptions"));
        Run("press Credits");
        Assert.Equal("Credits", Scene);
        Run("press Back");
        Assert.Equal("MainMenu", Scene);
        // Quit only clears isPlaying; Run still works, so Play is pressed after it.
        Run("press Quit");
        Assert.False(Application.isPlaying);
        Run("press Play");
        Assert.Equal("Desert", Scene);
    }

    [Fact]
    public void Volume_ReachesTheMixer()
    {
        // Works in MainMenu, where the Game starts.
        Run("volume -20");
        Assert.True(game.mixer.GetFloat("Volume", out var volume));
        Assert.Equal(-20f, volume);
    }

    [Fact]
    public void Interact_ShowsTheHiddenChild_OfFireBedAndCaveEntrance_AndOfTheGraveOnceTheBodyIsFound()
    {
        Run("place Desert fire interactive 0 0", "place Desert bed interactive 0 0", "place Desert CaveEntrance interactive 0 0",
            "place Desert deadBody interactive 0 0", "place Desert grave grave 0 0", "place Cave grave grave 0 0",
            "place Desert gate exit 0 0 to=Cave", "place Cave gate exit 0 0 to=CallHome", "press Play");
        foreach (var name in new[] { "fire", "bed", "CaveEntrance", "deadBody" }) Use(name);
        foreach (var name in new[] { "fireInside", "bedInside", "CaveEntranceInside", "graveInside" }) Assert.True(Shown(name));
        Run("bump gate", "wait 1");
        Assert.Equal("Cave", Scene);
        // The Cave's grave shows its child too, so finding the body lasts past the load.
        Assert.True(Shown("graveInside"));
        var log = new StringWriter();
        // Captures the console so any exception the engine prints during the second exit is
        // caught.
        Console.SetOut(log);
        Run("bump gate", "wait 1");
        Assert.Equal("CallHome", Scene);
        Assert.DoesNotContain("Exception", log.ToString());
    }
}
