/*
 * Deactivates ds at scene start when the static state, which persists across scene loads, equals
 * 1.
 */
using UnityEngine;

public class w48scr : MonoBehaviour
{
    public static int state = 0;
    public GameObject ds;
    

    private void Start()
    {
        if (state == 1)
        {
            ds.SetActive(false);
        }
    }

    private void Update()
    {

    }
}
