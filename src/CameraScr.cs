/*
 * Sets the main orthographic camera so that it shows needWidth units either side of centre at any
 * aspect ratio.
 */
using UnityEngine;

public class CameraScr : MonoBehaviour
{
	public float needWidth = 16;
	void Awake ()
	{
		Camera.main.orthographicSize = needWidth / Screen.width * Screen.height;
	}
}
