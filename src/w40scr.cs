/*
 * Moves a RectTransform every physics step and keeps it inside a box sized from the screen,
 * drawing a new random velocity whenever it passes an edge. The up flag shifts the horizontal
 * limits to 10% through 100% of Screen.width when set, or 0% through 90% when clear. Vertically
 * the box always runs from 0 to 82% of Screen.height.
 */
using UnityEngine;

public class w40scr : MonoBehaviour
{
    private RectTransform rt;
    public float speed = 10;
    public bool up;
    private Vector3 spd = new Vector3(0,0,0);

    private void Awake()
    {
        rt = GetComponent<RectTransform>();
        spd.x = Random.Range(-1f, 1f) * speed;
        spd.y = speed;
    }

    private void Start()
    {
    }

    private void FixedUpdate()
    {
        rt.position += spd;

        if (up)
        {
            if (rt.position.x < 0.1f * Screen.width)
            {
                // At any edge, the crossed axis gets 1 to 3 times speed pointing back inside, and
                // the other axis gets a random -1 to 1 times speed; with speed 10 that is 10 to 30
                // units per step inward.
                spd.x = Random.Range(1f, 3f) * speed;
                spd.y = Random.Range(-1f, 1f) * speed;
            }
        }
        else
        {
            if (rt.position.x < 0f)
            {
                spd.x = Random.Range(1f, 3f) * speed;
                spd.y = Random.Range(-1f, 1f) * speed;
            }
        }

        if (rt.position.y < 0f)
        {
            spd.y = Random.Range(1f, 3f) * speed;
            spd.x = Random.Range(-1f, 1f) * speed;
        }


        if (up)
        {
            if (rt.position.x > Screen.width)
            {
                spd.x = -Random.Range(1f, 3f) * speed;
                spd.y = Random.Range(-1f, 1f) * speed;
            }
        }
        else
        {
            if (rt.position.x > Screen.width * 0.9f)
            {
                spd.x = -Random.Range(1f, 3f) * speed;
                spd.y = Random.Range(-1f, 1f) * speed;
            }
        }

        if (rt.position.y > Screen.height * 0.82f)
        {
            spd.y = -Random.Range(1f, 3f) * speed;
            spd.x = Random.Range(-1f, 1f) * speed;
        }
    }
}
