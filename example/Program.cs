// Plays Unity's part for the game's scripts: builds the scenes Unity would load, runs the frames and
// presses the buttons a player would press. Every outcome comes from the scripts in src/.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    // A frame at 60 frames a second.
    public const float Step = 1 / 60f;

    /// <summary>
    /// A positive size adds a square Collider2D of that side; only objects with one enter the
    /// engine's overlap checks, so size 0 keeps an object out of trigger messages.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged", float size = 0)
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = new Vector3(x, y, 0);
        if (size > 0) gameObject.AddComponent<Collider2D>().size = new Vector2(size, size);
        return gameObject;
    }

    // Scene 0: the menu, and the screen that plays the intro movie.
    public static MovieTexture Menu()
    {
        // global:: is needed because inside Scenes the bare name Menu means this method, not the
        // game's Menu script.
        Make("Menu").AddComponent<global::Menu>();
        var screen = Make("Screen");
        screen.AddComponent<RawImage>();
        // An assignment yields its value, so the caller gets the same movie that TestPlay holds.
        return screen.AddComponent<TestPlay>().movie = new MovieTexture();
    }

    // Scene 1, a level. A move is 0.5 units: "up up right right right" passes the Speaker to the
    // Finish, and "down down right right right right" meets the civilian patrolling from (1, -1) to (2, -1).
    public static void Level()
    {
        var panel = Make("Panel").AddComponent<CommandController>();
        panel.up = new Texture { name = "up" };
        panel.down = new Texture { name = "down" };
        panel.left = new Texture { name = "left" };
        panel.right = new Texture { name = "right" };
        for (int i = 1; i <= 8; i++) Make("Command" + i).AddComponent<CanvasRenderer>();
        foreach (string name in new[] { "Play", "Up", "Down", "Left", "Right" })
        {
            // Only the arrow buttons carry the Buttons tag, so a search by that tag leaves Play
            // out.
            var button = Make(name, tag: name == "Play" ? "Untagged" : "Buttons");
            button.AddComponent<Button>();
            button.AddComponent<CanvasRenderer>();
        }

        // The engine counts two boxes as touching when their centres are closer than half their
        // sizes added, on both axes: for two of these 0.4 boxes at (0, 0.6) and (0, 1), 0.4 is not
        // under 0.4, so they do not touch.
        var player = Make("Player", size: 0.4f);
        player.AddComponent<Movement>();
        player.AddComponent<Player>();
        player.AddComponent<KillOnHit>();
        player.AddComponent<Animator>();

        var civilian = Make("Civilian", 1, -1, "Civilian", 0.4f);
        civilian.AddComponent<Movement>();
        // The private "type" field is set by reflection, as the inspector would set it.
        Engine.SetField(civilian.AddComponent<Character>(), "type", 0);
        var death = civilian.AddComponent<NPCDeathHandler>();
        death.myAnimator = civilian.AddComponent<Animator>();
        death.myRender = civilian.AddComponent<SpriteRenderer>();

        var speech = Make("Speaker", 0, 1, "Speaker", 0.4f).AddComponent<Speech>();
        var bubble = Make("Bubble", 0, 1.5f).AddComponent<SpriteRenderer>();
        bubble.color = new Color(1, 1, 1, 0);
        Engine.SetField(speech, "bubble", bubble);
        Engine.SetField(speech, "symbol", Make("Symbol", 0, 1.5f).AddComponent<SpriteRenderer>());

        Make("Spinner", -2, 0).AddComponent<Rotate>().direction = 1;
        // The Finish has a collider but no script, so any reaction to reaching it comes from the
        // player's scripts, keyed on this tag.
        Make("Finish", 1.5f, 1, "Finish", 0.4f);
    }
}

static class Program
{
    /// <summary>
    /// The order fixes each word's number for AddCommand: up 0, down 1, left 2, right 3.
    /// </summary>
    static readonly string[] commands = { "up", "down", "left", "right" };

    static void Main(string[] args)
    {
        // The scene is loaded before its objects are made, because LoadScene deactivates and
        // clears every object already in the scene.
        SceneManager.LoadScene(0);
        var movie = Scenes.Menu();
        Engine.Frame(Scenes.Step);
        Console.WriteLine($"Menu: intro movie playing: {movie.isPlaying}");
        GameObject.Find("Menu").GetComponent<Menu>().Play();
        int level = SceneManager.GetActiveScene().buildIndex;
        Console.WriteLine($"Menu Play pressed: scene {level} loads");

        // LoadScene makes no objects, so the level's objects are built here by hand, and then a
        // frame runs their Start.
        Scenes.Level();
        Engine.Frame(Scenes.Step);
        var panel = GameObject.Find("Panel").GetComponent<CommandController>();
        foreach (string word in args)
        {
            int index = Array.IndexOf(commands, word);
            if (index < 0) Console.WriteLine($"'{word}' is not a command: skipped");
            else panel.AddCommand(index);
        }
        string icons = "";
        for (int i = 1; i <= 8; i++)
        {
            var icon = GameObject.Find("Command" + i).GetComponent<CanvasRenderer>();
            // A slot counts as filled when its alpha is above 0; empty slots sit at 0.
            if (icon.GetAlpha() > 0) icons += $" {i}:{icon.texture.name}";
        }
        Console.WriteLine($"Icons shown:{icons}; Play interactable: {GameObject.Find("Play").GetComponent<Button>().interactable}");
        panel.play();

        var player = GameObject.Find("Player");
        var moves = player.GetComponent<Movement>();
        var civilian = GameObject.Find("Civilian");
        var civilianSprite = civilian.GetComponent<SpriteRenderer>();
        var bubble = GameObject.Find("Bubble").GetComponent<SpriteRenderer>();
        var spinner = GameObject.Find("Spinner").transform;
        // A drop in the queued count between frames marks the end of one move.
        int queued = moves.getNumMoves();
        bool spoke = false;
        // The loop stops after 1200 frames, which is 20 s, or once the player goes inactive, which
        // any LoadScene does to every object, on a level reload or a new level.
        for (int frame = 1; frame <= 20 * 60 && player.activeInHierarchy; frame++)
        {
            Engine.Frame(Scenes.Step);
            string time = $"{frame * Scenes.Step:0.00}s";
            if (moves.getNumMoves() < queued) Console.WriteLine($"{time} move ended: player at {player.transform.position}");
            queued = moves.getNumMoves();
            if (!spoke && bubble.color.a == 1) Console.WriteLine($"{time} the speaker's bubble shows");
            spoke |= bubble.color.a == 1;
            if (civilianSprite.enabled && civilian.GetComponent<Animator>().GetBool("Boom"))
            {
                Console.WriteLine($"{time} civilian hit: Boom");
                // The explosion clip ends by disabling the civilian's sprite.
                civilianSprite.enabled = false;
            }
            if (frame % 60 == 0)
                Console.WriteLine($"{time} civilian at {civilian.transform.position}, active: {civilian.activeInHierarchy}; spinner at {spinner.eulerAngles.z % 360} degrees");
        }
        int scene = SceneManager.GetActiveScene().buildIndex;
        // A player that is still active means no load happened; otherwise the same index means the
        // level reloaded, and another index means the Finish loaded the next one.
        string why = player.activeInHierarchy ? "time up" : scene == level ? "civilian hit, level reloaded" : "Finish reached";
        Console.WriteLine($"Scene {scene} is active: {why}");
    }
}
