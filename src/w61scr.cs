/*
 * Keeps the player pacing back and forth. flag holds the last direction issued: heading right,
 * horizontal speed under 0.5 triggers goLeft; heading left, speed above -0.5 triggers goRight, so
 * at rest the first call is goRight.
 */
using UnityEngine;

public class w61scr : MonoBehaviour
{
    Rigidbody2D rb;
    PlayerScr ps;
    bool flag;

    void Awake()
    {
        ps = GetComponent<PlayerScr>();
        rb = GetComponent<Rigidbody2D>();
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (flag)
        {
            if (rb.velocity.x < 0.5f)
            {
                ps.goLeft();
                flag = false;
            }
        }
        else
        {
            if (rb.velocity.x > -0.5f)
            {
                ps.goRight();
                flag = true;
            }
        }
    }
}
