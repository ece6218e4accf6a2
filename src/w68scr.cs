/*
 * Overwrites the player's rigidbody velocity every frame with spd, which button handlers set. dL
 * sets x to +speed and dR to -speed, and uL or uR zero it. dU sets y to -speed and uU to +speed.
 */
using UnityEngine;

public class w68scr : MonoBehaviour
{
    Rigidbody2D rb;
    Vector2 spd;
    public float speed = 4;

    void Start()
    {
        rb = worldScr.instance.ps.GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        rb.velocity = spd;
    }

    public void dL()
    {
        spd.x = speed;
    }

    public void dR()
    {
        spd.x = -speed;
    }

    public void dU()
    {
        spd.y = -speed;
    }

    public void uL()
    {
        spd.x = 0;
    }

    public void uR()
    {
        spd.x = 0;
    }

    public void uU()
    {
        spd.y = speed;
    }
}
