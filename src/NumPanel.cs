/*
 * Shows a number badge that starts hidden, hides again when set to zero and otherwise shows the
 * number as text.
 */
using UnityEngine;
using UnityEngine.UI;

public class NumPanel : MonoBehaviour
{
	private Text m_pNumText;

	private void Awake()
	{
		m_pNumText = transform.Find("Text").GetComponent<Text>();
		base.gameObject.SetActive(false);
	}

	public void SetNum(int nNum)
	{
		if (nNum == 0)
		{
			base.gameObject.SetActive(false);
		}
		else
		{
			m_pNumText.text = nNum.ToString();
			base.gameObject.SetActive(true);
		}
	}
}
