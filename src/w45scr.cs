/*
 * Turns button press and release events into PlayerScr movement. flag records that a left or right
 * button is down; while it is set, other direction presses and jumps are ignored. Either release
 * clears flag and calls goStop.
 */
using UnityEngine;

public class w45scr : MonoBehaviour
{
    public PlayerScr ps;
    bool flag;

    private void Start()
    {
    }

    public void downLeft()
    {
        if (flag) return;
        flag = true;
        ps.goLeft();
    }

    public void downRight()
    {
        if (flag) return;
        flag = true;
        ps.goRight();
    }

    public void downUp()
    {
        if (flag) return;
        ps.jump();
    }

    public void upLeft()
    {
        flag = false;
        ps.goStop();
    }

    public void upRight()
    {
        flag = false;
        ps.goStop();
    }
}
