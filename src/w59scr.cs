/*
 * clkPause shows go and pauses through worldScr, and clkResume hides go and resumes through
 * pauseScr. If resume happens while a Player-tagged collider is inside this trigger, it also calls
 * doThis(0) on the door.
 */
using UnityEngine;

public class w59scr : MonoBehaviour
{
    public GameObject go;
    public pauseScr ps;
    public DoorScr ds;
    bool flag;

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void clkPause()
    {
        go.SetActive(true);
        worldScr.instance.clkPause();
    }

    public void clkResume()
    {
        if (flag) ds.doThis(0);
        go.SetActive(false);
        ps.resumeGame();
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            flag = true;
        }
    }

    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            flag = false;
        }
    }
}
