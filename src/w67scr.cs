/*
 * Cycles states 1, 2, 3, 2, 1 through Invoke, showing clr1 for 1.5 s, clr2 for 0.7 s, clr3 for 1.5
 * s and then clr2 again. While in state 3, a player horizontal speed above 1 calls die(0) and
 * goStop.
 */
using UnityEngine;

public class w67scr : MonoBehaviour
{
    int state = 1;
    Rigidbody2D rb;
    public Color clr1;
    public Color clr2;
    public Color clr3;

    void Start()
    {
        rb = worldScr.instance.ps.GetComponent<Rigidbody2D>();
        st1();
    }

    void st1()
    {
        Invoke("st2", 1.5f);
        state = 1;
        GetComponent<SpriteRenderer>().color = clr1;
    }

    void st2()
    {
        // st2 reads the previous state before overwriting it, and that value decides whether the
        // cycle goes on to 3 or back to 1.
        if (state == 1) Invoke("st3", 0.7f);
        else Invoke("st1", 0.7f);
        state = 2;
        GetComponent<SpriteRenderer>().color = clr2;
    }

    void st3()
    {
        Invoke("st2", 1.5f);
        state = 3;
        GetComponent<SpriteRenderer>().color = clr3;
    }

    void Update()
    {
        if (state == 3)
        {
            if (Mathf.Abs(rb.velocity.x) > 1f)
            {
                worldScr.instance.die(0);
                worldScr.instance.ps.goStop();
            }
        }
    }
}
