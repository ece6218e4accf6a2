using UnityEngine;


/// <summary>
/// Tapping this object shows the hero and hides this object.
/// </summary>
public class w54scr : MonoBehaviour
{
    public GameObject hero;

    void Awake()
    {

    }

    // Start is called before the first frame update
    void Start()
    {

    }

    public void OnMouseDown()
    {
        hero.SetActive(true);
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
