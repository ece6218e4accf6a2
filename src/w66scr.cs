/*
 * On-screen control whose role depends on type: 0 calls goRight, 1 goLeft and 2 jump on the
 * player. Types 0 and 1 show s2 while pressed and call goStop on release. down and up repeat this
 * logic for callers that do not use mouse events. A type 5 object scans touches each frame and
 * calls down on any type 2 control where a touch begins.
 */
using UnityEngine;

public class w66scr : MonoBehaviour
{
    public int type;
    public Sprite s1, s2;

    void Start()
    {

    }

    void OnMouseDown()
    {
        if (type != 2)
            GetComponent<SpriteRenderer>().sprite = s2;
        if (type == 0) worldScr.instance.ps.goRight();
        if (type == 1) worldScr.instance.ps.goLeft();
        if (type == 2) worldScr.instance.ps.jump();
    }

    public void OnMouseUp()
    {
        if (type != 2)
            GetComponent<SpriteRenderer>().sprite = s2;
        // Whatever the type, the sprite ends as s1 on release.
        GetComponent<SpriteRenderer>().sprite = s1;
        if (type == 0) worldScr.instance.ps.goStop();
        if (type == 1) worldScr.instance.ps.goStop();
    }

    public void down()
    {
        if (type != 2)
            GetComponent<SpriteRenderer>().sprite = s2;
        if (type == 0) worldScr.instance.ps.goRight();
        if (type == 1) worldScr.instance.ps.goLeft();
        if (type == 2) worldScr.instance.ps.jump();
    }

    public void up()
    {
        if (type != 2)
            GetComponent<SpriteRenderer>().sprite = s1;
        if (type == 0) worldScr.instance.ps.goStop();
        if (type == 1) worldScr.instance.ps.goStop();
    }

    public void Update()
    {
        if (type == 5)
        {
            if (Input.touchCount > 0)
                foreach (Touch t in Input.touches)
                {
                    // Casts a ray from the main camera through the touch point and takes the first
                    // 2D collider it hits. Only touches in their Began phase lead to a call.
                    RaycastHit2D r = Physics2D.GetRayIntersection(Camera.main.ScreenPointToRay(t.position));
                    if (r.collider != null && r.collider.gameObject.GetComponent<w66scr>() != null)
                        if (r.collider.gameObject.GetComponent<w66scr>().type == 2)
                            if (t.phase == TouchPhase.Began)
                                r.collider.gameObject.GetComponent<w66scr>().down();
                }
        }
    }

    /// <summary>
    /// A collision with any object named hero calls die(0), whatever the type.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.name == "hero")
        {
            worldScr.instance.die(0);
        }
    }
}
