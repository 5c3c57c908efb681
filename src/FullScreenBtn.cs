/*
 * Keeps the button icon in step with the parent BattleUI's full-screen flag; it checks every frame
 * and swaps the sprite only when the flag differs from the last value seen.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class FullScreenBtn : MonoBehaviour
{
	public Sprite fullIcon;

	public Sprite notFullIcon;

	private bool _isFull;

	private BattleUI _ui;

	public FullScreenBtn()
	{
	}

	private void Start()
	{
		this._ui = base.transform.parent.GetComponent<BattleUI>();
	}

	private void Update()
	{
		if (this._ui.isFullScreen != this._isFull)
		{
			this._isFull = this._ui.isFullScreen;
			base.GetComponent<Image>().sprite = ((!this._isFull) ? this.notFullIcon : this.fullIcon);
		}
	}
}
