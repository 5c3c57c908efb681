/*
 * Popup that shows a title, a description and an optional level panel. Create instantiates the
 * prefab from Resources and returns its component. Awake caches the child widgets that InitView
 * fills through LM.setText, so InitView must run after Awake. OnCloseBtnClick destroys the whole
 * popup object.
 */
using UnityEngine;
using UnityEngine.UI;

public class ForgeBaseInfoView : MonoBehaviour
{
	private UnityEngine.UI.Text m_pDescText;

	private UnityEngine.UI.Text m_pTitleText;

	private Transform m_pLevelPanel;

	public static ForgeBaseInfoView Create()
	{
		GameObject original = Resources.Load<GameObject>("ui/forge/base/ForgeBaseInfoView");
		GameObject gameObject = Object.Instantiate(original) as GameObject;
		ForgeBaseInfoView component = gameObject.GetComponent<ForgeBaseInfoView>();
		return component;
	}

	private void Awake()
	{
		m_pDescText = base.transform.Find("Panel/Text_Desc").GetComponent<UnityEngine.UI.Text>();
		m_pLevelPanel = base.transform.Find("Panel/Panel_Level");
		m_pTitleText = base.transform.Find("Panel/Text_Title").GetComponent<UnityEngine.UI.Text>();
	}

	/// <summary>
	/// Both texts default to the same key, and the level panel stays hidden unless IsShowLevel is
	/// true.
	/// </summary>
	public void InitView(string strTitle = "com@MoreInfo", string strDesc = "com@MoreInfo", bool IsShowLevel = false)
	{
		LM.setText(m_pDescText, strDesc);
		LM.setText(m_pTitleText, strTitle);
		m_pLevelPanel.gameObject.SetActive(IsShowLevel);
	}

	public void OnCloseBtnClick()
	{
		Object.Destroy(base.gameObject);
	}
}
