/*
 * Gives a non-player walker a looping route. Movement.Start calls DifferentStart when this
 * component is present. DifferentStart builds seven fixed patterns of timed steps, picks the one
 * at index type and hands it to Movement. Because Movement is set to continuous, each finished
 * step is queued again at the back, so the chosen pattern repeats forever.
 */
using UnityEngine;

public class Character : MonoBehaviour
{
    private Movement movement;

    /// <summary>
    /// Selects the pattern; it must be 0 to 6 or the lookup at the end throws.
    /// </summary>
    [SerializeField]
    private int type;

    [SerializeField]
    private Move[][] moves = new Move[7][];

    /// <summary>
    /// Base length in seconds of each step; every pattern builds its timings from it.
    /// </summary>
    [SerializeField]
    private double duration = 1;

    public void DifferentStart()
    {
        //crooked walking
        moves[0] = new Move[] { new Move(Vector2.right, duration), new Move(Vector2.left, duration) };

        //straight walking
        moves[1] = new Move[] { new Move(Vector2.up, duration), new Move(Vector2.down, duration) };

        //square
        moves[2] = new Move[] { new Move(Vector2.up, duration), new Move(Vector2.right, duration),
                                new Move(Vector2.down, duration), new Move(Vector2.left, duration) };

        //X
        moves[3] = new Move[] { new Move(Vector2.left, duration), new Move(Vector2.up, duration),
                                new Move(Vector2.down, duration), new Move(Vector2.right, duration) };

        //Double Square
        moves[4] = new Move[] { new Move(Vector2.down, duration), new Move(Vector2.right, duration), new Move(Vector2.up, duration), new Move(Vector2.zero, duration),
                                new Move(Vector2.down, duration), new Move(Vector2.left, duration), new Move(Vector2.up, duration), new Move(Vector2.zero, duration)};

        //Double Stand
        moves[5] = new Move[] { new Move(Vector2.down, duration), new Move(Vector2.zero, duration), new Move(Vector2.up, duration), new Move(Vector2.zero, duration) };

        // Three up steps, each followed by a pause, then right for 2×duration, down for 3×duration
        // and left for 2×duration; the vertical and horizontal totals cancel, so each loop ends
        // where it began.
        moves[6] = new Move[] { new Move(Vector2.up, duration), new Move(Vector2.zero, duration),
                                new Move(Vector2.up, duration), new Move(Vector2.zero, duration),
                                new Move(Vector2.up, duration), new Move(Vector2.zero, duration),
                                new Move(Vector2.right, duration * 2), new Move(Vector2.down, duration * 3),
                                new Move(Vector2.left, duration * 2)};

        movement = transform.GetComponent<Movement>();
        movement.setContinuous(true);
        movement.setCanMove(true);
        movement.addMoves(moves[type]);
    }
}
