using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Runs a queue of timed moves; the player runs its queue once, while patrollers re-queue each move
/// forever.
/// </summary>
public class Movement : MonoBehaviour
{
    //Need a reference to the rigidbody
    private Rigidbody2D body;

    //Speed
    public float speed = 1;

    //The commands stored up
    private Queue<Move> moves;

    //current move
    private Move currentMove;

    //Checks if the character can move
    private bool isContinuous, canMove;

    //prevent warping
    private float xScale;

    private CommandController cmdCtrl;

    //the animator. only needed by CEO
    private Animator anim;

    private Character character;

    // Use this for initialization
    void Start()
    {
        //Get the rigid body
        body = GetComponentInChildren<Rigidbody2D>();

        // Every scene using Movement needs an object named Panel with a CommandController.
        cmdCtrl = GameObject.Find("Panel").GetComponent<CommandController>();

        //instantiate the queue
        moves = new Queue<Move>();

        //save this for later
        anim = GetComponentInChildren<Animator>();

        xScale = transform.localScale.x;

        // Must come after the queue is created, because DifferentStart enqueues the patrol.
        character = GetComponent<Character>();
        if (character != null)
        {
            character.DifferentStart();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // While canMove is false, queued moves wait rather than being dropped.
        if (canMove)
        {
            //Check if the inout is correct
            if (moves.Count > 0)
            {
                //Settings values
                currentMove = moves.Peek();

                Vector2 tempScale = transform.localScale;

                //Checks to see which direction the opponent is facing (prevents warping)
                tempScale.x = xScale * Mathf.Sign(currentMove.getDirection().x);
                transform.localScale = tempScale;

                // Time is checked before stepping, so a move can run up to one frame past its
                // duration.
                if (currentMove.getTimeLeft() > 0)
                {
                    //Move the guy
                    move(currentMove.getDirection());

                    //refrence the amount needed
                    currentMove.decreaseTime();

                    if(anim != null)
                    {
                        if(currentMove.getDirection() != Vector2.zero)
                        {
                            anim.SetBool("isMoving", true);
                        }
                        else
                        {
                            anim.SetBool("isMoving", false);
                        }
                    }
                }
                //Remove from the stack
                else
                {
                    //get player component if attached
                    Player player = transform.GetComponent<Player>();
                    // removeCommand must run before Dequeue, since it reads the count that still
                    // includes this move.
                    if (player != null)
                    {
                        //we know this script is attached to the player if it can get this far, so cmdCtrl is given the well deserved command to remove the command at the front
                        cmdCtrl.removeCommand();
                    }

                    //Remove the move
                    moves.Dequeue();

                    if (isContinuous)
                    {
                        // A fresh Move is needed because currentMove's time is already spent.
                        moves.Enqueue(new Move(currentMove.getDirection(), currentMove.getDuration()));
                    }
                    else if(getNumMoves() == 0 && anim != null)
                    {
                        anim.SetBool("isMoving", false);
                    }
                }
            }
        }
    }

    //Moves in the given direction
    public void move(Vector2 direction)
    {
        // Speed 1 for a 0.5 s move covers about 0.5 units.
        this.transform.Translate(direction * speed * Time.deltaTime);
    }

    //add a move to the queue
    public void addMove(Vector2 direction, double seconds)
    {
        addMove(new Move(direction, seconds));
    }

    //Add a move
    public void addMove(Move move)
    {
        moves.Enqueue(move);
    }

    //Add multiple moves
    public void addMoves(Move[] moves)
    {
        foreach (Move move in moves)
        {
            addMove(move);
        }
    }

    //Set if the player character moves continuously or once
    public void setContinuous(bool isCont)
    {
        isContinuous = isCont;
    }

    public void setCanMove(bool canMove)
    {
        this.canMove = canMove;
    }

    public int getNumMoves()
    {
        return moves.Count;
    }
}
