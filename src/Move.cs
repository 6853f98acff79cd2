/*
 * Holds one timed step: a direction and a countdown that starts at the full duration and drops by
 * each frame's time in decreaseTime, while getDuration keeps the original length so the step can
 * be copied.
 */
using UnityEngine;

public class Move {
    private Vector2 direction = Vector2.zero;
    private double duration, timeLeft;

    public Move() : this(Vector2.zero, 0)
    {
     
    }
    public Move(Vector2 direction, double seconds)
    {
        this.direction = direction;
        this.duration = timeLeft = seconds;
    }

    public Vector2 getDirection()
    {
        return direction;
    }

    public double getTimeLeft()
    {
        return timeLeft;
    }

    public double getDuration()
    {
        return duration;
    }

    public void decreaseTime()
    {
        timeLeft -= Time.deltaTime;
    }
}
