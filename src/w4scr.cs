/*
 * Floor button that sinks its second child by 0.1 while something on layerMask touches it, and
 * notifies every DoSmthOnScr in dson with its id. A press sends doThis and a release sends
 * undoThis, or the reverse when revert is set. A press counts only if the player is falling fast
 * enough; otherwise the touch is ignored and tested again on the next frame.
 */
using UnityEngine;

public class w4scr : MonoBehaviour
{
    private GameObject go1;
    private GameObject go2;

    private BoxCollider2D bc;

    public LayerMask layerMask;
    public DoSmthOnScr[] dson;

    private Transform tr;
    private Vector3 v1, v2;
    private bool isPressed;

    private AudioSource aus;
    public bool revert;
    public int id;

    private void Awake()
    {
        go1 = transform.GetChild(0).gameObject;
        go2 = transform.GetChild(1).gameObject;
        tr = go2.transform;
        bc = GetComponent<BoxCollider2D>();
        v1 = tr.localPosition;
        v2 = tr.localPosition;
        v2.y -= 0.1f;
        // If the collider overlaps anything on any layer at Awake, the button starts pressed
        // without sinking the child or notifying dson.
        if (bc.IsTouchingLayers()) isPressed = true;
        aus = GetComponent<AudioSource>();
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (!isPressed)
        {
            if (bc.IsTouchingLayers(layerMask))
            {
                // The player's y velocity must be -10 or lower: -12 presses the button, while -5
                // returns early and leaves it up. The velocity is always read from worldScr's
                // player, whatever touched the collider.
                if (worldScr.instance.ps.getRb().velocity.y > -10f) { return; }
                tr.localPosition = v2;
                isPressed = true;
                if (MyConst.sound) aus.Play();
                if (dson != null)
                {
                    if (!revert)
                        foreach (DoSmthOnScr d in dson)
                        {
                            d.doThis(id);
                        }
                    else
                        foreach (DoSmthOnScr d in dson)
                        {
                            d.undoThis(id);
                        }
                }
            }
        }
        else
        {
            // Release has no speed check. As soon as nothing on layerMask touches the collider,
            // the cap returns to v1 and the opposite call goes out.
            if (!bc.IsTouchingLayers(layerMask))
            {
                tr.localPosition = v1;
                isPressed = false;
                if (dson != null)
                {
                    if (revert)
                        foreach (DoSmthOnScr d in dson)
                        {
                            d.doThis(id);
                        }
                    else
                        foreach (DoSmthOnScr d in dson)
                        {
                            d.undoThis(id);
                        }
                }
            }
        }
    }
}
