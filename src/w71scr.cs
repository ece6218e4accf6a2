/*
 * Steps this object through tropa by tilt, using the accelerometer angle smoothed with LerpAngle
 * at rate 10 per second. Moving forward needs more than 60 + i*90 degrees and moving back less
 * than -60 + i*90, so at i = 1 it advances above 150 and returns below 30. Each step sets the
 * rotation to i*90 and plays sound 1.
 */
using System.Collections.Generic;
using UnityEngine;

public class w71scr : MonoBehaviour
{
    public List<Vector3> tropa;
    int i;
    float xx;
    Rigidbody2D rb;
    Transform tr;
    Vector3 vec;
    float dx = 45;

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        tr = transform;
    }

    void Start()
    {

    }

    void Update()
    {
        vec = Input.acceleration;
        float ang = Mathf.Atan2(vec.y, vec.x) * Mathf.Rad2Deg + 90f;
        xx = Mathf.LerpAngle(xx, ang, 10f * Time.deltaTime);
        // Smoothing still runs, but when z is below -0.75 no step is taken.
        if (vec.z < -0.75f) return;

        if (xx > 60 + i * 90 && i < tropa.Count - 1)
        {
            i++;
            tr.position = tropa[i];
            tr.eulerAngles = new Vector3(0, 0, i * 90f);
            worldScr.instance.playSound(1);
        }
        if (xx < -60 + i * 90 && i > 0)
        {
            i--;
            tr.position = tropa[i];
            tr.eulerAngles = new Vector3(0, 0, i * 90f);
            worldScr.instance.playSound(1);
        }
    }

    [ContextMenu("Add pos")]
    public void addPos()
    {
        tropa.Add(transform.position);
    }
}
