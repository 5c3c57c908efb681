/*
 * Fixed grid of 48 item slots. Setting pDataProvider schedules a rebuild in LateUpdate, which
 * destroys the old render children. It then creates one render per data item from RenderPrefabs[0]
 * and fills the remaining slots with empty renders from RenderPrefabs[1]. Children without an
 * ARender are ignored by the refresh, selection and render queries. RefreshSelectedRender marks
 * one render selected, deselects the rest and reports it through OnSelectRenderHandler.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ForgeItemVList : MonoBehaviour
{
	public GameObject[] RenderPrefabs;
	private GameObject m_pSelectedRender;
	private List<object> m_pDataProvider;
	private bool m_bNeedRefreshView;

	public Action<GameObject> OnSelectRenderHandler;

	public ForgeItemVList()
	{
	}

	#region ===== Public Properity =====
	public List<object> pDataProvider
	{
		get {
			return m_pDataProvider;
		}
		set {
			m_pDataProvider = value;
			// The rebuild is deferred to LateUpdate, so several assignments in one frame cause one
			// rebuild.
			m_bNeedRefreshView = true;
		}
	}
	#endregion
	
	#region ===== Public Function =====
	public void RefreshSelectedRender(GameObject pRender)
	{
		foreach (Transform pTransform in transform)
		{
			if (pTransform.GetComponent<ARender>() == null)
			{
				continue;
			}
			
			// If pRender is not a child, nothing is selected, and the handler receives whatever
			// m_pSelectedRender already held.
			if (pRender == pTransform.gameObject)
			{
				pTransform.GetComponent<ARender>().onSelect();
				m_pSelectedRender = pTransform.gameObject;
				continue;
			}
			
			pTransform.GetComponent<ARender>().onDisSelect();
		}

		if (OnSelectRenderHandler != null) {
			OnSelectRenderHandler(m_pSelectedRender);
		}
	}
	
	public Vector2 GetRenderSize()
	{
		// Size of the first render found among the children; a zero vector when there is none.
		ARender zRender = GetComponentInChildren<ARender>();
		
		if (zRender != null)
		{
			Rect pTempRect = zRender.GetComponent<RectTransform>().rect;
			return new Vector2(pTempRect.width, zRender.GetComponent<RectTransform>().rect.height);
		}
		
		return new Vector2();
	}
	
	public Vector2 GetRenderPos(int nIndex)
	{
		GameObject zRender = GetRender(nIndex);
		
		if (zRender != null)
		{
			return zRender.GetComponent<RectTransform>().offsetMin;
		}
		
		return new Vector2();
	}
	
	public GameObject GetRender(int nIndex)
	{
		// nIndex counts all children: a non-render child there is skipped for the next render
		// after it, and running past the end returns null.
		if (nIndex >= transform.childCount)
		{
			return null;
		}

		GameObject zRender = transform.GetChild(nIndex).gameObject;
		
		if (zRender.GetComponent<ARender>() == null)
		{
			return GetRender(nIndex + 1);
		}
		
		return zRender;
	}
	
	public int GetRenderNum()
	{
		int nRenderNum = 0;
		
		for (int i = 0; i < transform.childCount; i++)
		{
			if (transform.GetChild(i).GetComponent<ARender>() != null)
			{
				nRenderNum++;
			}
		}
		
		return nRenderNum;
	}
	
	public GameObject GetSelectedRender()
	{
		return m_pSelectedRender;
	}
	#endregion
	
	#region ===== Private Function =====
	private void LateUpdate()
	{
		if (m_bNeedRefreshView)
		{
			RefreshView();
			m_bNeedRefreshView = false;
		}
	}
	
	private void RefreshView()
	{
		// Unity's Destroy takes effect at the end of the frame, so old children still exist while
		// the new ones are created.
		m_pSelectedRender = null;

		foreach (Transform pTransform in transform)
		{
			if (pTransform.GetComponent<ARender>() != null)
			{
				Destroy(pTransform.gameObject);
			}
		}

		for (int i = 0; i < 48; i++) {

			// Example: with 5 items, slots 0–4 get data renders and slots 5–47 empty ones, and a
			// null provider gives 48 empty renders; renderOrder records the slot index.
			if (m_pDataProvider == null || i > m_pDataProvider.Count - 1) {
				GameObject pRender = CreateRender(null, RenderPrefabs[1]);
				pRender.GetComponent<ARender>().renderOrder = i;
			} else {
				GameObject pRender = CreateRender(m_pDataProvider[i], RenderPrefabs[0]);
				pRender.GetComponent<ARender>().renderOrder = i;
			}
		}
	}
	
	private GameObject CreateRender(object pData, GameObject pRenderPrefab)
	{
		GameObject pRenderUI = Instantiate(pRenderPrefab) as GameObject;
		pRenderUI.GetComponent<RectTransform>().SetParent(gameObject.GetComponent<RectTransform>(), false);
		ARender pRender = pRenderUI.GetComponent<ARender>();
		
		if (pRender != null)
		{
			pRender.data = pData;
		}
		
		return pRenderUI;
	}
	#endregion
}
