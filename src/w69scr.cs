/*
 * After a one-second start delay, watches for a mouse drag that moves more than 6 world units from
 * its press point while the pointer is above the bottom 20% of the screen. It then shows go, stops
 * the player and stops watching until clkNO. clkOK calls doThis(0) on the door and hides go.
 */
using UnityEngine;

public class w69scr : MonoBehaviour
{
    public GameObject go;
    public DoorScr ds;
    Vector3 mp, sp;
    bool flag;
    float timer = 1f;

    void Start()
    {

    }

    public void check()
    {

    }

    void Update()
    {
        if (timer > 0f)
        {
            timer -= Time.deltaTime; return;
        }
        if (!flag)
        {
            mp = Input.mousePosition;
            // Positions in the bottom strip return before sp is updated, so a press there does not
            // set a new start point.
            if (mp.y < Screen.height * 0.2f) return;
            if (Input.GetMouseButtonDown(0)) sp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (Input.GetMouseButton(0))
                if (MyConst.dist(sp, Camera.main.ScreenToWorldPoint(Input.mousePosition)) > 6)
                {
                    go.SetActive(true);
                    flag = true;
                    worldScr.instance.ps.goStop();
                }
        }
        else
        {

        }
    }

    public void clkOK()
    {
        ds.doThis(0);
        go.SetActive(false);
    }

    public void clkNO()
    {
        go.SetActive(false);
        flag = false;
    }
}
