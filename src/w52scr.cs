/*
 * Squashes this object vertically by dragging. On press it records the pointer's world point; each
 * physics step then sets the y scale to 1 plus the vertical drag divided by 2.5, clamped to 0..1,
 * so dragging down 1.25 gives 0.5. Samples with x below 6 are skipped. After release, the scale
 * grows back to 1 by 0.04 per step.
 */
using UnityEngine;

public class w52scr : MonoBehaviour
{
    private Transform tr;
    private int state;
    private Vector3 sp;
    private Vector3 np;

    private void Awake()
    {
        tr = transform;
    }

    private void FixedUpdate()
    {
        if (state == 1)
        {
            tr.localScale = Vector3.MoveTowards(tr.localScale, new Vector3(1, 1, 1), 0.04f);
            if (tr.localScale.y == 1) state = 0;
        }
        if (state == 2)
        {
            np = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (np.x < 6) return;
            float scale = np.y - sp.y;
            scale /= 2.5f;
            scale = 1 + scale;
            if (scale < 0) scale = 0;
            if (scale > 1) scale = 1;
            tr.localScale = new Vector3(1, scale, 1);
        }
    }

    public void OnMouseDown()
    {
        state = 2;
        sp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    public void OnMouseUp()
    {
        state = 1;
    }
}
