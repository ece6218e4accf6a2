/*
 * Lift that waits until the target is within 1.15 units horizontally and above y 0. It then moves
 * toward (0, 0.6) at speed1 per physics step, and after that toward (0, 3.73) at speed2.
 */
using UnityEngine;

public class w46scr : MonoBehaviour
{
    private Transform tr;
    public Transform target;
    private int state = 0;
    
    public float speed1 = 0.4f, speed2 = 0.2f;

    private void Awake()
    {
        tr = transform;
    }

    private void Start()
    {
    }

    private void FixedUpdate()
    {
        if (state == 0)
        {
            if (Mathf.Abs(target.position.x - tr.position.x) < 1.15f)
            {
                if (target.position.y > 0) state = 1;
            }
        }

        if (state == 1)
        {
            // MoveTowards returns the goal itself once it is within one step, and the exact y
            // comparison waits for that.
            tr.position = Vector3.MoveTowards(tr.position, new Vector3(0, 0.6f, 0), speed1);
            if (tr.position.y == 0.6f) state = 2;
        }

        if (state == 2)
        {
            tr.position = Vector3.MoveTowards(tr.position, new Vector3(0, 3.73f, 0), speed2);
            // When it reaches 3.73 the state goes on to 3 and the lift stays there; it never
            // moves down.
            if (tr.position.y == 3.73f) state = 3;
        }
    }
}
