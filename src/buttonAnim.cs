/*
 * Animates a UI Image through a sprite set chosen by MyConst.lang, and on press or release scales
 * the button and tints its first child Image when one exists. Start caches the components and
 * calls refresh, so a sprite set is chosen before Update starts indexing it.
 */
using UnityEngine;
using UnityEngine.UI;

public class buttonAnim : MonoBehaviour {

	int cadr;
	int i, j;
	public int fps=8;
	public Sprite[] sEn;
	public Sprite[] sRu;
	public Sprite[] sEs;
	Sprite[] sprites;
	RectTransform rt;
	Image image;
	Image image2;
	/// <summary>
	/// isText stays true only when the button has a child whose Image can be tinted.
	/// </summary>
	bool isText = true;
	Button btn;

	void Start () 
	{
		image = GetComponent<Image> ();
		btn = GetComponent<Button> ();
		rt = GetComponent<RectTransform> ();
		if (transform.childCount != 0) {
			image2 = transform.GetChild (0).GetComponent<Image> ();
		} else {
			isText = false;
		}
			refresh ();
	}

	void Update () 
	{
		cadr++;
		// cadr counts 1 to fps+1 before the sprite advances, so with fps = 8 the picture changes
		// every ninth frame, not every eighth.
		if (cadr > fps) {
			cadr = 0;
			i++;
			j++;
			if (i >= sprites.Length)
				i = 0;
			image.sprite = sprites [i];		
		}
	}

	public void Up()
	{
		rt.localScale = new Vector3(1f,1f,1f);
		if (!isText)
			return;
		// The child tint follows the Button's own colour block: normalColor on release,
		// pressedColor on press.
		image2.color = btn.colors.normalColor;
	}

	public void Down()
	{
		rt.localScale=new Vector3(1.1f,1.1f,1f);
		if (!isText)
			return;
		image2.color = btn.colors.pressedColor;
	}

	public void refresh()
	{
		// The checks are independent, so a language code other than these three leaves the
		// previously chosen set in place.
		if (MyConst.lang == "en") {
			sprites = sEn;
		}
		if (MyConst.lang == "es") {
			sprites = sEs;
		}
		if (MyConst.lang == "ru") {
			sprites = sRu;
		}
	}
}
