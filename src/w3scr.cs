/*
 * Passes mouse press and release on this collider to the GameButtonScr on the same object, as
 * click and unclick.
 */
using UnityEngine;

public class w3scr : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }

    private void OnMouseDown()
    {
        GetComponent<GameButtonScr>().click();
    }

    private void OnMouseUp()
    {
        GetComponent<GameButtonScr>().unclick();
    }
}
