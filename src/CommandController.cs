/*
 * Drives the player's command panel. Direction buttons call AddCommand, which queues half-second
 * moves on the player's Movement and shows an icon in one of eight slots. The play method lets the
 * queue run, and Movement calls removeCommand as each move finishes, so the slots clear front to
 * back. Direction buttons are locked during playback and unlocked when the last move ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class CommandController : MonoBehaviour
{
    //The movement scripts
    public Movement playerMovement;

    //Text for the commandss
    private GameObject[] coms;

    //The direction of the commands
    public Vector2[] directions = { Vector2.up, Vector2.down, Vector2.left, Vector2.right };

    //The movement sprites
    private Texture[] sprites = new Texture[4];
    public Texture up, down, left, right;

    //Play button that executes commands
    private GameObject playButton;

    //Number of moves done
    private int movesDone = 0;
    // Use this for initialization
    void Start()
    {
        //Make the text objects correctly
        coms = new GameObject[8];
        for (int i = 0; i < coms.Length; i++)
        {
            coms[i] = GameObject.Find("Command" + (i + 1));
            coms[i].GetComponent<CanvasRenderer>().SetAlpha(0);
        }

        //Grab the player from the scene
        playerMovement = GameObject.Find("Player").GetComponent<Movement>();

        //Grab the play button from the scene
        playButton = GameObject.Find("Play");
        playButton.GetComponent<Button>().interactable = false;
        playButton.GetComponent<CanvasRenderer>().SetAlpha(200 / 255f);

        // The sprite order matches directions, so one index picks both the step and its icon.
        sprites[0] = up;
        sprites[1] = down;
        sprites[2] = left;
        sprites[3] = right;
    }

    void Update()
    {
        // Stops the player once its queue empties, so commands added afterwards wait for play.
        if (playerMovement.getNumMoves() == 0)
            playerMovement.setCanMove(false);

    }
    //Adds a comman
    public void AddCommand(int comnd)
    {
        playButton.GetComponent<Button>().interactable = true;
        playButton.GetComponent<CanvasRenderer>().SetAlpha(255);
        // Eight matches the number of slots found in Start.
        if (playerMovement.getNumMoves() < 8)
        {
            playerMovement.addMove(directions[comnd], .5);
            // The new move is last in the queue, so the count minus one is its slot; with three
            // moves queued, it goes in slot 2.
            coms[playerMovement.getNumMoves() - 1].GetComponent<CanvasRenderer>().SetAlpha(255);
            coms[playerMovement.getNumMoves() - 1].GetComponent<CanvasRenderer>().SetTexture(sprites[comnd]);
        }
    }

    //Removes the command
    public void removeCommand()
    {

        // movesDone walks the slots from the front, in step with the moves as they finish.
        coms[movesDone++].GetComponent<CanvasRenderer>().SetAlpha(0);
        // The count is 1 because Movement calls this before dequeuing, so this is the last move.
        if (playerMovement.getNumMoves() == 1)
        {
            foreach (GameObject button in GameObject.FindGameObjectsWithTag("Buttons"))
            {
                button.GetComponent<Button>().interactable = true;
                button.GetComponent<CanvasRenderer>().SetAlpha(255);
            }
            playButton.GetComponent<Button>().interactable = false;
            playButton.GetComponent<CanvasRenderer>().SetAlpha(200 / 255f);
            movesDone = 0;
        }
    }

    public void play()
    {
        playerMovement.setCanMove(true);
        foreach (GameObject button in GameObject.FindGameObjectsWithTag("Buttons"))
        {
            button.GetComponent<Button>().interactable = false;
            button.GetComponent<CanvasRenderer>().SetAlpha(200 / 255f);
        }
    }
}
