/*
 * Loads the scene at build index 44 as soon as a collider tagged Player enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class w42scr : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            SceneManager.LoadScene(44);
        }
    }
}
