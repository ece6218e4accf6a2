using UnityEngine;
using UnityEngine.UI;

public class LocImgScr : MonoBehaviour
{
	public Sprite s1, s2;
	// Use this for initialization
	void OnEnable ()
	{
		// Only "ru" picks s1; every other language gets s2.
		if (MyConst.lang == "ru") {
			GetComponent<Image> ().sprite = s1;
		} else
			GetComponent<Image> ().sprite = s2;
	}

	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

}
