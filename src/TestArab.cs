using UnityEngine;
using ArabicSupport;
using UnityEngine.UI;

public class TestArab : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Needs a child named "Text" under this object.
		Text txt = transform.Find ("Text").GetComponent<Text> ();

		// Sets the text by a localisation key rather than by a literal string.
		LM.setText (txt, "BuildingDetailView@buildBtn1");
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	

	
}
