using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// List or grid of ARender cells, one per item of dataProvider. Setting dataProvider only flags a
/// rebuild, which runs once in LateUpdate. Children without an ARender (headers, "more" buttons)
/// are left alone and are not counted as renders.
/// </summary>
public class SimpleVList : MonoBehaviour
{
	// In place of the prefab files, host/Prefabs.cs sets which cell (ARender) each list's renderPrefab carries.
	public GameObject renderPrefab;

	/// <summary>
	/// When true a rebuild hands the old cells to createRender again instead of destroying them;
	/// lists whose items take different prefabs turn it off in onInit.
	/// </summary>
	protected bool reuseRenders = true;

	private List<object> _dataProvider;
	private bool _needRefreshView;
	// Set when the list is emptied: the next rebuild makes new cells instead of reusing the old ones
	// (PlayerCommentView empties its list so that it is rebuilt from scratch).
	private bool _fromScratch;
	private GameObject _selectedRender;
	private List<GameObject> _reusePool = new List<GameObject>();

	public List<object> dataProvider
	{
		get {
			return _dataProvider;
		}
		set {
			_dataProvider = value;
			_needRefreshView = true;
			_fromScratch = _fromScratch || (value != null && value.Count == 0);
		}
	}

	private void Awake()
	{
		onInit();
	}

	protected virtual void onInit()
	{
	}

	private void LateUpdate()
	{
		if (_needRefreshView)
		{
			_needRefreshView = false;
			refreshView();
		}
	}

	private void refreshView()
	{
		_selectedRender = null;
		_reusePool.Clear();
		foreach (GameObject pRender in getRenders())
		{
			if (reuseRenders && !_fromScratch)
			{
				_reusePool.Add(pRender);
			}
			else
			{
				Destroy(pRender);
			}
		}
		_fromScratch = false;

		if (_dataProvider != null)
		{
			for (int i = 0; i < _dataProvider.Count; i++)
			{
				setRenderOrder(createRender(_dataProvider[i], i), i);
			}
		}

		// Old cells left over after the reuse are not needed any more.
		foreach (GameObject pRender in _reusePool)
		{
			Destroy(pRender);
		}
		_reusePool.Clear();
	}

	protected virtual GameObject getRenderPrefab(object data)
	{
		return renderPrefab;
	}

	protected virtual GameObject createRender(object data, int index = 0)
	{
		GameObject pRender = getReuseRender();
		if (pRender == null)
		{
			pRender = Instantiate(getRenderPrefab(data)) as GameObject;
			pRender.GetComponent<RectTransform>().SetParent(gameObject.GetComponent<RectTransform>(), false);
		}

		ARender pARender = pRender.GetComponent<ARender>();
		if (pARender != null)
		{
			pARender.renderOrder = index;
			pARender.data = data;
		}
		return pRender;
	}

	/// <summary>
	/// An old cell to fill again during a rebuild, or null when there is none left.
	/// </summary>
	protected GameObject getReuseRender()
	{
		if (_reusePool.Count == 0)
		{
			return null;
		}
		GameObject pRender = _reusePool[0];
		_reusePool.RemoveAt(0);
		return pRender;
	}

	/// <summary>
	/// Adds one item at the end, or at the top with atFirst, and makes its cell at once.
	/// </summary>
	public void addData(object data, bool atFirst = false)
	{
		if (_dataProvider == null)
		{
			_dataProvider = new List<object>();
		}

		List<object> pList = new List<object>();
		pList.Add(data);
		if (atFirst)
		{
			insertFirst(pList);
			return;
		}

		_dataProvider.Add(data);
		// A pending rebuild makes the cell with the others.
		if (!_needRefreshView)
		{
			setRenderOrder(createRender(data, _dataProvider.Count - 1), _dataProvider.Count - 1);
		}
	}

	/// <summary>
	/// Puts the items before the present ones, in their order, with their cells above the present
	/// cells.
	/// </summary>
	public void insertFirst(List<object> list)
	{
		if (_dataProvider == null)
		{
			_dataProvider = new List<object>();
		}
		_dataProvider.InsertRange(0, list);
		if (_needRefreshView)
		{
			return;
		}

		List<GameObject> pOldRenders = getRenders();
		int nFirstSibling = pOldRenders.Count > 0 ? pOldRenders[0].transform.GetSiblingIndex() : -1;
		for (int i = 0; i < list.Count; i++)
		{
			GameObject pRender = createRender(list[i], i);
			if (nFirstSibling >= 0)
			{
				pRender.transform.SetSiblingIndex(nFirstSibling + i);
			}
		}

		List<GameObject> pRenders = getRenders();
		for (int i = 0; i < pRenders.Count; i++)
		{
			setRenderOrder(pRenders[i], i);
		}
	}

	public void refreshSelectedRender(GameObject render)
	{
		_selectedRender = render;
		foreach (GameObject pRender in getRenders())
		{
			if (pRender == render)
			{
				pRender.GetComponent<ARender>().onSelect();
			}
			else
			{
				pRender.GetComponent<ARender>().onDisSelect();
			}
		}
	}

	public GameObject getSelectedRender()
	{
		return _selectedRender;
	}

	/// <summary>
	/// The index-th child that carries an ARender, or null past the last one.
	/// </summary>
	public GameObject getRender(int index)
	{
		List<GameObject> pRenders = getRenders();
		if (index < 0 || index >= pRenders.Count)
		{
			return null;
		}
		return pRenders[index];
	}

	public int getRenderNum()
	{
		return getRenders().Count;
	}

	public Vector2 getRenderPos(int index)
	{
		GameObject pRender = getRender(index);
		if (pRender != null)
		{
			return pRender.GetComponent<RectTransform>().offsetMin;
		}
		return new Vector2();
	}

	public Vector2 getRenderSize()
	{
		GameObject pRender = getRender(0);
		if (pRender != null)
		{
			Rect pRect = pRender.GetComponent<RectTransform>().rect;
			return new Vector2(pRect.width, pRect.height);
		}
		return new Vector2();
	}

	private List<GameObject> getRenders()
	{
		List<GameObject> pRenders = new List<GameObject>();
		foreach (Transform pTransform in transform)
		{
			if (pTransform.GetComponent<ARender>() != null)
			{
				pRenders.Add(pTransform.gameObject);
			}
		}
		return pRenders;
	}

	/// <summary>
	/// Lists that override createRender may add the ARender themselves, so the order is set on
	/// every ARender of the cell.
	/// </summary>
	private void setRenderOrder(GameObject render, int index)
	{
		foreach (ARender pARender in render.GetComponents<ARender>())
		{
			pARender.renderOrder = index;
		}
	}
}
