using UnityEngine;

public class MyScript : MonoBehaviour {

	string str;

	// Use this for initialization

	void Start () {
		// This builds resource entries help_1 to help_80 and shows them as text.
		for (int i = 1; i < 81; i++) {
			str += '\t' + "<data name=" + '"' + "help_" + i + '"' + " xml:space="+'"' + "preserve" + '"' +">" + '\n' + '\t'+'\t'+"<value>New Value </value> " + '\n' + '\t' +"</data>" + '\n';
		}
		GetComponent<TextMesh> ().text = str;
	}

	// Update is called once per frame
	void Update () {
	}
}
