/*
 * Activates the ru object when SmartLocalization's loaded culture has the language code ru, and
 * the en object otherwise.
 */
using UnityEngine;
using SmartLocalization;

public class w70ascr : MonoBehaviour
{
    public GameObject ru;
    public GameObject en;

    void Start()
    {
        if (LanguageManager.Instance.CurrentlyLoadedCulture.languageCode == "ru")
        {
            ru.SetActive(true);
        }
        else
        {
            en.SetActive(true);
        }
    }

    void Update()
    {

    }
}
