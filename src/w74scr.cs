/*
 * doThis reloads the active scene whatever its id, and undoThis does nothing. clkNext calls
 * worldScr's goNext, and unblock clears the player's isBlock flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class w74scr : DoSmthOnScr
{
    public void clkNext()
    {
        worldScr.instance.goNext();
    }

    public override void doThis(int id)
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void unblock()
    {
        worldScr.instance.ps.isBlock = false;
    }

    public override void undoThis(int id)
    {
    }
}
