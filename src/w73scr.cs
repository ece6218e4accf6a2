/*
 * Counts dLeft, dRight and dUp calls and shows each count. eq1 is colored clr1 when the left and
 * right counts match and eq2 when the up and right counts match, clr2 otherwise. The door gets
 * doThis(0) when all three are equal and undoThis(1) otherwise.
 */
using UnityEngine;

public class w73scr : MonoBehaviour
{
    public DoorScr ds;
    public TextMesh t1, t2, t3, eq1, eq2;
    int ll, rr, uu;
    public Color clr1, clr2;

    void Awake()
    {
        eq1.color = clr1;
        eq2.color = clr1;
    }

    void Update()
    {

    }

    public void dLeft()
    {
        ll++;
        write();
    }

    public void dRight()
    {
        rr++;
        write();
    }

    public void dUp()
    {
        uu++;
        write();
    }

    public void refresh()
    {
        ll = 0;
        rr = 0;
        uu = 0;
        // All-zero counts are equal, so a refresh also calls doThis(0).
        write();
    }

    public void write()
    {
        t1.text = ll.ToString();
        t2.text = rr.ToString();
        t3.text = uu.ToString();
        if (ll == rr) eq1.color = clr1; else eq1.color = clr2;
        if (uu == rr) eq2.color = clr1; else eq2.color = clr2;
        if (uu == rr && rr == ll) ds.doThis(0);
        else ds.undoThis(1);
    }
}
