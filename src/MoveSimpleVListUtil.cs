/*
 * Scrolls a SimpleVList so a chosen item comes into view. Move() stores the index and starts
 * BeginMove, which reads the item's local position and height and then shifts the list's
 * RectTransform vertically.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(SimpleVList))]
public class MoveSimpleVListUtil : MonoBehaviour 
{
	/// <summary>
	/// SimpleVList对象
	/// </summary>
	private SimpleVList m_pSimpleVList; 
	
	/// <summary>
	/// 跳转项目的索引
	/// </summary>
	private int m_nIndex;
	
	void Awake()
	{
		m_pSimpleVList = GetComponent<SimpleVList>();
	}
	
	/// <summary>
	/// 开始移动
	/// </summary>
	private IEnumerator BeginMove()
	{
		// When no items are rendered yet, this waits one second once and does not check again.
		if (m_pSimpleVList.getRenderNum() == 0)
		{
			yield return new WaitForSeconds(1);
		}
		
		
		// An index beyond the render count is clamped down to the count itself.
		if (m_pSimpleVList.getRenderNum() < m_nIndex)
		{
			m_nIndex = m_pSimpleVList.getRenderNum();
		}
		DebugUtil.Log("Move To : " + m_nIndex);
		GameObject pARender = m_pSimpleVList.getRender (m_nIndex);
		Vector2 pPosVector2  = pARender.transform.localPosition;
		Vector2 pSizeVector2 = pARender.transform.GetComponent<RectTransform>().sizeDelta;
		DebugUtil.Log("PosVector2 " + pPosVector2.x + "," + pPosVector2.y);
		DebugUtil.Log("SizeVector2 " + pSizeVector2.x + "," + pSizeVector2.y);
		if (pPosVector2 == Vector2.zero || pSizeVector2 == Vector2.zero)
		{
			yield return new WaitForSeconds(1);
			pPosVector2  = pARender.transform.localPosition;
			pSizeVector2 = pARender.transform.GetComponent<RectTransform>().sizeDelta;
		}
		
		RectTransform pRectTransform = m_pSimpleVList.GetComponent<RectTransform>();
		
		float fTargetY = System.Math.Abs(pPosVector2.y);
		
		float fOffset = System.Math.Abs(pSizeVector2.y/2);
		
		// The target y is half the list height, plus 404, plus the item's distance from the top,
		// minus half the item's height. For example, list height 800, item y -300 and item height
		// 100 give 400 + 404 + 250 = 1054.
		pRectTransform.localPosition = new Vector3(pRectTransform.localPosition.x, pRectTransform.sizeDelta.y/2 + 404 + (fTargetY - fOffset), pRectTransform.localPosition.z);
	
	}
	
	public void Move(int nIndex)
	{
		m_nIndex = nIndex;
		StartCoroutine("BeginMove", 1);
	}
}
