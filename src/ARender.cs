using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// A list cell bound to one data object. Setting data flags a redraw and calls onSetData; the
/// redraw itself runs once in LateUpdate, unless onSetData has drawn already and cleared the flag.
/// A click on the cell selects it in its SimpleVList, then calls onClickRender.
/// </summary>
public abstract class ARender : MonoBehaviour, IPointerClickHandler
{
	private object _data;
	protected bool _needRefreshView;
	public int renderOrder;

	public object data
	{
		get {
			return _data;
		}
		set {
			_data = value;
			_needRefreshView = true;
			onSetData();
		}
	}

	protected virtual void onSetData()
	{
	}

	protected virtual void refreshView()
	{
	}

	public virtual void onClickRender()
	{
	}

	public virtual void onSelect()
	{
	}

	public virtual void onDisSelect()
	{
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		SimpleVList list = transform.parent == null ? null : transform.parent.GetComponent<SimpleVList>();
		if (list != null)
		{
			list.refreshSelectedRender(gameObject);
		}
		onClickRender();
	}

	private void LateUpdate()
	{
		if (_needRefreshView)
		{
			_needRefreshView = false;
			refreshView();
		}
	}

	// Cells call these without "this.", which extension methods do not allow.
	protected T GetTUI<T>(string path) where T : Component
	{
		return TExtensionMethods.GetTUI<T>(this, path);
	}

	protected Text GetTText(string path)
	{
		return TExtensionMethods.GetTText(this, path);
	}

	protected Image GetTImage(string path)
	{
		return TExtensionMethods.GetTImage(this, path);
	}

	protected Button GetTButton(string path)
	{
		return TExtensionMethods.GetTButton(this, path);
	}
}
