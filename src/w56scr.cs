/*
 * Shows a confirm menu once the pointer has been held on this collider for over a second;
 * releasing earlier resets the timer. clkOk hides the menu and calls doThis(0) on the door, while
 * clkNo only hides it.
 */
using UnityEngine;

public class w56scr : MonoBehaviour
{
    public DoorScr ds;
    public GameObject menu;
    bool flag;
    float timer;


    private void Start()
    {
    }

    private void Update()
    {
        if (flag)
        {
            timer += Time.deltaTime;
            if (timer > 1f)
            {
                menu.SetActive(true);
                flag = false;
                timer = 0;
            }
        }
    }

    public void OnMouseDown()
    {
        flag = true;
    }

    public void OnMouseUp()
    {
        flag = false;
        timer = 0;
    }

    public void clkOk()
    {
        menu.SetActive(false);
        ds.doThis(0);
    }

    public void clkNo()
    {
        menu.SetActive(false);
    }
}
