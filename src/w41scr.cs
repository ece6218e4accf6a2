/*
 * Pressure plate that sinks its second child by 0.1 and plays a sound while anything on layerMask
 * touches the collider, timing how long the press lasts. Once the press has lasted 3 seconds it
 * calls doThis(0) on the door on every frame, and after 8 seconds it also calls
 * worldScr.instance.goNext() on every frame. Lifting off restores the child and calls undoThis(1).
 * The timer is reset only when a new press begins.
 */
using UnityEngine;

public class w41scr : MonoBehaviour
{
    private GameObject go1;
    private GameObject go2;

    private BoxCollider2D bc;

    public LayerMask layerMask;
    public DoorScr ds;

    private Transform tr;
    private Vector3 v1, v2;
    private bool isPressed;

    private AudioSource aus;
    public bool revert;
    public bool blocked;
    public int id;
    public int timesForOpen = 1;

    private float timer;

    private void Awake()
    {
        go1 = transform.GetChild(0).gameObject;
        go2 = transform.GetChild(1).gameObject;
        tr = go2.transform;
        bc = GetComponent<BoxCollider2D>();
        v1 = tr.localPosition;
        v2 = tr.localPosition;
        v2.y -= 0.1f;
        // If the collider overlaps anything on any layer at Awake, the plate starts pressed, but
        // the child is not sunk and no sound plays.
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
                timer = 0;
                tr.localPosition = v2;
                isPressed = true;
                if (MyConst.sound) aus.Play();
            }
        }
        else
        {
            timer += Time.deltaTime;

            if (timer > 3)
            {
                ds.doThis(0);
            }

            if (timer > 8f)
            {
                worldScr.instance.goNext();
            }

            if (!bc.IsTouchingLayers(layerMask))
            {
                tr.localPosition = v1;
                isPressed = false;
                ds.undoThis(1);
            }
        }
    }
}
