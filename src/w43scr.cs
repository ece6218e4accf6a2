/*
 * Calls worldScr.die(0) when an object named hero enters the trigger, and flashes the sprite on
 * any entry. Alpha jumps to 1, then fades by 0.025 per physics step and reaches zero after 40
 * steps.
 */
using UnityEngine;

public class w43scr : MonoBehaviour
{
    public worldScr ws;
    private SpriteRenderer sr;
    private Color alp = new Color(1, 1, 1, 0);

    private void Start()
    {
        if (ws == null) ws = worldScr.instance;
        sr = GetComponent<SpriteRenderer>();

    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "hero")
        {
            ws.die(0);
        }
        alp.a = 1;
    }

    private void FixedUpdate()
    {
        if (alp.a > 0)
        {
            alp.a -= 0.025f;
            if (alp.a < 0) alp.a = 0;
            sr.color = alp;
        }
    }


}
