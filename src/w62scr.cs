/*
 * Deactivates dor at scene start while the static open flag is set.
 */
using UnityEngine;

public class w62scr : MonoBehaviour
{
    public static int n;
    public static bool open;
    public GameObject dor;

    void Start()
    {
        if (open) dor.SetActive(false);
    }

    void Update()
    {

    }
}
