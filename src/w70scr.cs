/*
 * Text button that turns black while pressed and white on release, passing press and release to
 * worldScr by id: 0 left, 1 right, 2 up. There is no release call for id 2.
 */
using UnityEngine;

public class w70scr : MonoBehaviour
{
    public int id;
    TextMesh tm;

    private void Awake()
    {
        tm = GetComponent<TextMesh>();
    }

    private void Start()
    {

    }

    public void OnMouseDown()
    {
        tm.color = Color.black;
        if (id == 0) worldScr.instance.downLeft();
        if (id == 1) worldScr.instance.downRight();
        if (id == 2) worldScr.instance.downUp();
    }

    public void OnMouseUp()
    {
        tm.color = Color.white;
        if (id == 0) worldScr.instance.upLeft();
        if (id == 1) worldScr.instance.upRight();
    }

    void Update()
    {
    }
}
