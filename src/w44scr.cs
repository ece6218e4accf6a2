/*
 * Counts doThis calls against undoThis calls, ignoring the id, and calls doThis(0) on the door
 * whenever a doThis call leaves the count at three or more.
 */
using UnityEngine;

public class w44scr : DoSmthOnScr
{
    public DoorScr dor;
    int i;

    public override void doThis(int id)
    {
        i++;
        if (i >= 3)
        {
            dor.doThis(0);
        }
    }

    public override void undoThis(int id)
    {
        i--;
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
