/*
 * Runs the game's scripts frame by frame under xUnit and checks positions, icon alphas, button
 * states, animator flags and the active scene. Each test loads and builds a scene through Scenes,
 * then advances time with Frames at one sixtieth of a second per frame. Level also runs the Start
 * frame before queuing commands, so a test can call play at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in's scene is static: tests run one at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    const float dt = Scenes.Step;
    // A 0.5 s move takes 30 frames, and one more to leave the queue.
    const int move = 31;

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame(dt);
    }

    static GameObject Find(string name) => GameObject.Find(name);

    static CanvasRenderer Icon(int slot) => Find("Command" + slot).GetComponent<CanvasRenderer>();

    static bool Interactable(string name) => Find(name).GetComponent<Button>().interactable;

    // The example's level after its Start frame, with the commands (0 up, 1 down, 2 left, 3 right) queued.
    static CommandController Level(params int[] commands)
    {
        // LoadScene empties the static scene, so nothing from an earlier test or loop pass
        // survives.
        SceneManager.LoadScene(1);
        Scenes.Level();
        Frames(1);
        var panel = Find("Panel").GetComponent<CommandController>();
        foreach (int command in commands) panel.AddCommand(command);
        return panel;
    }

    static void AssertNear(float x, float y, Vector3 position)
    {
        Assert.Equal(x, position.x, 0.001f);
        Assert.Equal(y, position.y, 0.001f);
    }

    [Fact]
    public void MenuPlayLoadsTheNextScene()
    {
        SceneManager.LoadScene(0);
        Scenes.Menu();
        Frames(1);
        Find("Menu").GetComponent<Menu>().Play();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void IntroMovieShowsAndPlays()
    {
        SceneManager.LoadScene(0);
        var movie = Scenes.Menu();
        Frames(1);
        Assert.Same(movie, Find("Screen").GetComponent<RawImage>().texture);
        Assert.True(movie.isPlaying);
    }

    [Fact]
    public void AddCommandFillsTheNextIconSlotUpToEight()
    {
        var panel = Level();
        Assert.False(Interactable("Play"));
        Assert.True(Find("Play").GetComponent<CanvasRenderer>().GetAlpha() < 1);
        panel.AddCommand(0);
        panel.AddCommand(3);
        Assert.Same(panel.right, Icon(2).texture);
        // A filled slot reads 255 and the next empty one reads 0.
        Assert.Equal(255, Icon(2).GetAlpha());
        Assert.Equal(0, Icon(3).GetAlpha());
        Assert.True(Interactable("Play"));

        // Two commands plus seven makes nine, but the eighth slot holds the last icon shown and
        // the queue stops at eight.
        for (int i = 0; i < 7; i++) panel.AddCommand(1);
        Assert.Same(panel.down, Icon(8).texture);
        Assert.Equal(8, Find("Player").GetComponent<Movement>().getNumMoves());
    }

    [Fact]
    public void PlayWalksTheQueueThenHandsBackTheButtons()
    {
        var panel = Level(0, 2);
        var player = Find("Player").transform;
        panel.play();
        Assert.False(Interactable("Left"));
        // Alpha runs from 0 to 1: a greyed-out button is below 1.
        Assert.True(Find("Left").GetComponent<CanvasRenderer>().GetAlpha() < 1);

        // After the first move, slot 1 is cleared while slot 2 still shows and the arrows stay
        // locked.
        Frames(move);
        Assert.Equal(0, Icon(1).GetAlpha());
        Assert.Equal(255, Icon(2).GetAlpha());
        Assert.False(Interactable("Left"));
        Frames(1);
        // One frame into the left move the scale's x is negative, so the sprite is mirrored.
        Assert.True(player.localScale.x < 0);
        Frames(move - 1);
        // Up 0.5 then left 0.5 from (0, 0) gives (-0.5, 0.5).
        AssertNear(-0.5f, 0.5f, player.position);
        Assert.Equal(0, Icon(2).GetAlpha());
        // With the queue empty the arrows come back, but Play locks again until a command is
        // added.
        Assert.True(Interactable("Left"));
        Assert.False(Interactable("Play"));
        Assert.True(Find("Play").GetComponent<CanvasRenderer>().GetAlpha() < 1);

        Frames(1);
        // A command queued without play moves nothing over a full move's worth of frames.
        panel.AddCommand(3);
        Frames(move);
        AssertNear(-0.5f, 0.5f, player.position);
        panel.play();
        Frames(move);
        AssertNear(0, 0.5f, player.position);
    }

    [Fact]
    public void EveryPatrolReturnsToItsStartAndKeepsGoing()
    {
        // Seconds and moves of one cycle of each pattern in Character.
        (int seconds, int moves)[] cycles = { (2, 2), (2, 2), (4, 4), (4, 4), (8, 8), (4, 4), (13, 9) };
        for (int type = 0; type < cycles.Length; type++)
        {
            Level();
            var walker = new GameObject("Walker");
            walker.transform.position = new Vector3(50, 50, 0);
            walker.AddComponent<Movement>();
            Engine.SetField(walker.AddComponent<Character>(), "type", type);
            // Each move costs one extra frame to leave the queue, so type 6 needs 13 * 60 + 9 =
            // 789 frames.
            Frames(cycles[type].seconds * 60 + cycles[type].moves);
            AssertNear(50, 50, walker.transform.position);
            Frames(1);
            Assert.NotEqual(new Vector3(50, 50, 0), walker.transform.position);
        }
    }

    [Theory]
    [InlineData("Finish", 2)]
    [InlineData("Untagged", 1)]
    public void WalkingIntoTheFinishLoadsTheNextLevel(string tag, int scene)
    {
        // Up, up, then right three times: (0, 0) to (0, 1), then on to the Finish at (1.5, 1).
        var panel = Level(0, 0, 3, 3, 3);
        Find("Finish").tag = tag;
        panel.play();
        Frames(5 * move);
        Assert.Equal(scene, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void WalkingIntoACivilianBlowsItUpAndRestartsTheLevel()
    {
        // Down twice and right four times crosses the civilian's patrol along y = -1; while the
        // civilian is untagged it must not explode.
        var panel = Level(1, 1, 3, 3, 3, 3);
        Find("Civilian").tag = "Untagged";
        panel.play();
        Frames(6 * move);
        Assert.False(Find("Civilian").GetComponent<Animator>().GetBool("Boom"));

        panel = Level(1, 1, 3, 3, 3, 3);
        var civilian = Find("Civilian");
        panel.play();
        Frames(6 * move);
        Assert.True(civilian.GetComponent<Animator>().GetBool("Boom"));
        // Boom is set but the reload waits: scene 1 still holds the player.
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(Find("Player"));

        // The sprite is disabled as the explosion clip's end would do it; one frame later
        // LoadScene has deactivated every object and Find no longer sees the player, while the
        // index stays 1, so this was a reload.
        civilian.GetComponent<SpriteRenderer>().enabled = false;
        Frames(1);
        Assert.False(civilian.activeInHierarchy);
        Assert.Null(Find("Player"));
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    static SpriteRenderer WalkIntoSpeaker(string tag)
    {
        var panel = Level(0, 0);
        Find("Speaker").tag = tag;
        panel.play();
        Frames(2 * move);
        return Find("Bubble").GetComponent<SpriteRenderer>();
    }

    [Fact]
    public void EnteringASpeakerShowsTheBubbleThenItFades()
    {
        Assert.Equal(0, WalkIntoSpeaker("Untagged").color.a);

        var bubble = WalkIntoSpeaker("Speaker");
        Assert.Equal(1, bubble.color.a);
        Frames(4 * 60);
        // The bubble holds full alpha for at least 4 s, then after 6 s in all has faded to between
        // 0.01 and 0.5.
        Assert.Equal(1, bubble.color.a);
        Frames(2 * 60);
        Assert.InRange(bubble.color.a, 0.01f, 0.5f);
    }

    [Fact]
    public void RotateTurnsItsObjectEachFrame()
    {
        Level();
        var spinner = Find("Spinner");
        float z = spinner.transform.eulerAngles.z;
        Frames(3);
        // direction is 1 here, so three frames add 3 degrees.
        Assert.Equal(z + 3 * spinner.GetComponent<Rotate>().direction, spinner.transform.eulerAngles.z);
    }
}
