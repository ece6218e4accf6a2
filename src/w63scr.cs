/*
 * After a one-second delay, every 0.05 seconds vibrates the device and moves this object to a
 * random offset within dx on x and y around (0, 0, -10).
 */
using UnityEngine;

public class w63scr : MonoBehaviour
{
    Transform tr;
    Vector3 vec;
    public float dx = 1f;
    float timer;
    bool waiting = true;

    void Start()
    {
        tr = transform;
        Invoke("startShaking", 1f);
    }

    void startShaking()
    {
        waiting = false;
    }

    void Update()
    {
        if (waiting) return;
        timer += Time.deltaTime;
        if (timer > 0.05f)
        {
            timer = 0;
            Handheld.Vibrate();
            tr.position = new Vector3(0, 0, -10) + new Vector3(Random.Range(-dx, dx), Random.Range(-dx, dx), 0);
        }
    }
}
