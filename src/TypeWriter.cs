/*
 * Animates a Text. Setting text types it in one character every 0.04 s, holds it for 1.8 s, then
 * erases it at 0.8 times that interval. The three coroutines run one after another through _cor,
 * so setting a new text stops whichever phase is running and starts typing again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Text;

public class TypeWriter : MonoBehaviour
{			
	private Text _txt;
	private Coroutine _cor;
	
	private StringBuilder _builder;
	private bool _reverse;
	void Start ()
	{
		_txt = GetComponent<Text> ();
		_txt.text = string.Empty;
		if (_reverse == true)
		{
			_txt.alignment = TextAnchor.MiddleRight;
		}
		else
		{
			_txt.alignment = TextAnchor.MiddleLeft;
		}
	}
	public void setIsReverse(bool value)
	{
		_reverse = value;
	}
	float _duration = 0.04f;
	public string text
	{
		set
		{
			// Text set before Start has run is ignored, because _txt is still null.
			if (_txt == null)
			{
				return;
			}
			_builder = new StringBuilder (value);
			if (_cor != null)
			{
				StopCoroutine (_cor);
			}
			_cor = StartCoroutine (show ());
		}
	}
	
	IEnumerator show ()
	{
		int i = 0;
		_txt.text = string.Empty;
		while (true)
		{
			if (_reverse == true)
			{
				// In reverse mode the last i characters are shown, so the text grows from the
				// right edge to match the right alignment.
				_txt.text = _builder.ToString (_builder.Length - i, i);
			}
			else
			{
				_txt.text = _builder.ToString (0, i);
			}
			i++;
			if (i > _builder.Length)
			{
				if (_cor != null)
				{
					StopCoroutine (_cor);
				}
				_cor = StartCoroutine (wait ());
				break;
			}
			
			yield return new WaitForSeconds (_duration);
		}
			
	}
	
	IEnumerator wait ()
	{
		yield return new WaitForSeconds (1.8f);
		
		if (_cor != null)
		{
			StopCoroutine (_cor);
		}
		_cor = StartCoroutine (hide ());
	}
	
	IEnumerator hide ()
	{
		int i = 0;
		
		while (true)
		{	
			if (_reverse == true)
			{
				_txt.text = _builder.ToString (i, _builder.Length - i);
			}
			else
			{
				_txt.text = _builder.ToString (0, _builder.Length - i);
			}
			i++;
			if (i > _builder.Length)
			{
				break;
			}
			
			yield return new WaitForSeconds (_duration * 0.8f);
		}
	}
}
