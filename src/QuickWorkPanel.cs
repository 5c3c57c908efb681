using UnityEngine;

/// <summary>
/// Quick-action panel under the progress list. show/hide fade it through its CanvasGroup and keep
/// the object active, so SCProgressView can still find it with GetComponentInChildren; its "Panel"
/// child is switched by SCProgressView itself.
/// </summary>
public class QuickWorkPanel : MonoBehaviour
{
	public void show()
	{
		setShown(true);
	}

	public void hide()
	{
		setShown(false);
	}

	void setShown(bool shown)
	{
		CanvasGroup pCanvasGroup = GetComponent<CanvasGroup>();
		pCanvasGroup.alpha = shown ? 1 : 0;
		pCanvasGroup.interactable = shown;
		pCanvasGroup.blocksRaycasts = shown;
	}
}
