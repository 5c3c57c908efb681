/*
 * Draws one map mark row with an icon, a title and position text, and lets the user jump to the
 * mark or save it. A row whose data is not a MapMarkVO destroys itself.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MailPositionRender:ARender
{
	private Image m_pTypeImage;
	private Text m_pNameText;
	private Text m_pPositionText;

	public MailPositionRender ()
	{
	}

	private void Awake ()
	{
		this.m_pTypeImage = this.GetTImage ("Image_Type");
		this.m_pNameText = this.GetTText ("Text_Name");
        this.m_pPositionText = this.GetTText ("Text_Position");
	}

	/// <summary>
	/// Draws at once and then clears _needRefreshView, since the row has just been drawn.
	/// </summary>
	protected override void onSetData ()
	{
		this.refreshView ();
		this._needRefreshView = false;
	}

    //刷新视图
    protected override void refreshView ()
	{        
		MapMarkVO pMapMarkVO = this.data as MapMarkVO;

        if (pMapMarkVO != null ) {
			this.m_pTypeImage.sprite = TResources.loadSprite (pMapMarkVO.iconStr, "png");
            this.m_pNameText.text = pMapMarkVO.title;
			this.m_pPositionText.text = pMapMarkVO.posStr;
		} else {
			UnityEngine.Object.Destroy (base.gameObject);
		}
	}
	
	public void OnPositionClick ()
	{
		// Moves to the mark's tile, then destroys the root of this row's hierarchy, which closes
		// the whole view that contains the list.
		new MoveToTileCommand ().excute ((this.data as MapMarkVO).pos);
		UnityEngine.Object.Destroy (base.transform.root.gameObject);
	}
	
	public void OnSaveBtnClick ()
	{
        MapMarkService.instance.addMapMark(this.data as MapMarkVO);
	}

}
