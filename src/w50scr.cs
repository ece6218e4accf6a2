/*
 * Launches this body by drag. While the pointer is held on it, the vector transform sits on the
 * body, is rotated by the negated MyConst.getAngle toward the pointer, and is stretched by half
 * the pointer distance, capped at 2. On release, vector is moved to (30, 30) and the body gets
 * speed spd * dist / 2 along that angle. For example, a pointer 3 units away gives dist 1.5 and a
 * speed of 0.75 * spd.
 */
using UnityEngine;

public class w50scr : MonoBehaviour
{
    public float spd;
    public Transform vector;
    Transform tr;

    private Vector3 mp;
    bool flag;
    float dist;
    float maxDist = 3;
    float ang;

    void Awake()
    {
        tr = transform;
    }

    void Start()
    {

    }

    void Update()
    {

        mp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        if (flag)
        {
            vector.position = tr.position;
            ang = -MyConst.getAngle(tr.position, mp, 0);
            vector.eulerAngles = new Vector3(0, 0, ang);
            dist = MyConst.dist(mp, vector.position) / 2;
            if (dist > 2) dist = 2;
            vector.localScale = new Vector3(dist, 1f, 1f);
        }
    }

    void OnMouseDown()
    {
        flag = true;
    }

    void OnMouseUp()
    {
        ang = -MyConst.getAngle(tr.position, mp, 0) * Mathf.Deg2Rad;
        flag = false;
        vector.position = new Vector3(30, 30, 0);
        GetComponent<Rigidbody2D>().velocity = new Vector2(spd * (dist / 2) * Mathf.Cos(ang), spd * (dist / 2) * Mathf.Sin(ang));
    }
}
