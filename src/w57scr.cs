/*
 * Moves this object to the next position in tropa on each tap, but only when taps come in the
 * order left, right, up. After the twelfth move, when i reaches 12, it calls worldScr.goNext and
 * restarts at index 0, so tropa needs at least 12 entries. addPos, run from the inspector context
 * menu, appends the current position.
 */
using System.Collections.Generic;
using UnityEngine;

public class w57scr : MonoBehaviour
{
    public Transform tr;
    public List<Vector3> tropa = new List<Vector3>();
    int nextTap;
    int i;

    void Awake()
    {
        tr = transform;
    }

    public void clkL()
    {
        // nextTap tracks the next expected tap: 0 for left, 1 for right, 2 for up.
        if (nextTap == 0)
        {
            nextTap = 1;
            tr.position = tropa[i];
            i++;
            if (i > 11) { worldScr.instance.goNext(); i = 0; }
        }
    }

    public void clkR()
    {
        if (nextTap == 1)
        {
            nextTap = 2;
            tr.position = tropa[i];
            i++;
            if (i > 11) { worldScr.instance.goNext(); i = 0; }
        }
    }

    public void clkU()
    {
        if (nextTap == 2)
        {
            nextTap = 0;
            tr.position = tropa[i];
            i++;
            if (i > 11) { worldScr.instance.goNext(); i = 0; }
        }
    }

    void Update()
    {

    }

    [ContextMenu("Add pos")]
    public void addPos()
    {
        tropa.Add(transform.position);
    }
}
