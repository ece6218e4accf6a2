/*
 * Fires once the hero and corpse colliders have both touched this button at the same moment and
 * the pointer is held on it. Firing sinks the second child by 0.1, plays the sound if enabled, and
 * sends doThis(id) to every DoSmthOnScr in dson, or undoThis(id) when revert is set. While blocked
 * is set, Update checks nothing.
 */
using UnityEngine;

public class w65scr : MonoBehaviour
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
    public bool blocked;
    public int id;
    int xxx;
    public Collider2D hero;
    public Collider2D corpse;
    bool bothTouched, held, clicked;
    public bool makeUndo;
    public int timesForOpen = 1;

    private void Awake()
    {
        go1 = transform.GetChild(0).gameObject;
        go2 = transform.GetChild(1).gameObject;
        tr = go2.transform;
        bc = GetComponent<BoxCollider2D>();
        v1 = tr.localPosition;
        v2 = tr.localPosition;
        v2.y -= 0.1f;
        if (bc.IsTouchingLayers()) isPressed = true;
        aus = GetComponent<AudioSource>();
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (blocked) return;
        // bothTouched stays set once both bodies have touched together, even after they leave.
        if (bc.IsTouching(hero) && bc.IsTouching(corpse)) bothTouched = true;
        if (bothTouched && held)
        {
            // clicked makes click fire at most once per object lifetime.
            if (clicked) return;
            clicked = true;
            click();
        }
    }


    /// <summary>
    /// held is true only while the pointer is held down on this collider.
    /// </summary>
    public void OnMouseDown()
    {
        held = true;
    }
    public void OnMouseUp()
    {
        held = false;
    }

    /// <summary>
    /// Neither clicked nor blocked is checked here, so direct calls fire every time.
    /// </summary>
    public void click()
    {
        if (MyConst.sound) aus.Play();
        tr.localPosition = v2;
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

    /// <summary>
    /// Raises the child back to v1. undoThis(id) reaches dson only when makeUndo is set, whatever
    /// revert is.
    /// </summary>
    public void unclick()
    {
        tr.localPosition = v1;
        if (makeUndo)
            foreach (DoSmthOnScr d in dson)
            {
                d.undoThis(id);
            }
    }
}
