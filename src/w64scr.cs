/*
 * clkHelp shows ask, and clkOK calls doThis(0) on the door and hides ask. Update sets flag once
 * the player's x passes 10, and clkRate opens a fixed URL.
 */
using UnityEngine;

public class w64scr : MonoBehaviour
{
    public GameObject ask;
    public GameObject flesh;
    public GameObject end;
    public DoorScr ds;
    bool flag;

    public void clkOK()
    {
        ds.doThis(0);
        ask.SetActive(false);
    }

    public void clkHelp()
    {
        ask.SetActive(true);
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (!flag)
        {
            if (worldScr.instance.ps.transform.position.x > 10)
            {
                flag = true;
            }
        }
    }

    public void clkRate()
    {
        Application.OpenURL("http://play.google.com/store/apps/details?id=ru.mivonor.game.android");
    }
}
