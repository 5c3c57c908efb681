/*
 * Shows a notice prefab with a description and an icon. Show() instantiates the prefab and sets
 * both fields, and Start() copies them into the text and the image.
 */
using UnityEngine;

public class NoticeView : MonoBehaviour
{
	public Sprite icon;
	
	public string desc = string.Empty;

	public static NoticeView Show(string desc, Sprite icon)
	{
		GameObject asset = UnityEngine.Resources.Load<GameObject>("ui/NoticeView");
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(asset);
		
		NoticeView nv = go.GetComponent<NoticeView>();
		nv.desc = desc;
		// A null icon leaves the prefab's own sprite in place.
		if (icon != null)
		{
			nv.icon = icon;
		}
		
		
		return nv;
	}
	
	void Start()
	{
		this.GetTText("Panel/descTxt").text = desc;
		this.GetTImage("Panel/icon").sprite = icon;
	}
}
