/*
 * Calls doThis(0) on the door on each frame the Escape key goes down.
 */
using UnityEngine;

public class w60scr : MonoBehaviour
{
    public DoorScr ds;

    void Start()
    {

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)) ds.doThis(0);
    }
}
