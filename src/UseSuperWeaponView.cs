/*
 * Popup for using a super weapon. create instantiates the view from Resources, and data must be
 * assigned before Start, because Start reads it to fill the icon, texts and buff hint.
 */
using UnityEngine;

public class UseSuperWeaponView : MonoBehaviour {

	public SWAdvancedVO data;
	public AudioClip useShieldSound;
	public AudioClip useIronSound;

	public static UseSuperWeaponView create()
	{
		GameObject prefab = Resources.Load<GameObject>("ui/superweapon/UseSuperWeaponView");

		GameObject go = Instantiate(prefab) as GameObject;

		return go.GetComponent<UseSuperWeaponView>();
	}

	// Use this for initialization
	void Start () {
		this.GetTImage("Panel/info/icon").sprite	= TResources.loadSprite (data.icon);
		this.GetTText ("Panel/nameTxt").text = data.name;
		this.GetTText("Panel/info/descTxt").text = data.desc;

		// The hint appears when the weapon list holds an entry of this type with status 3, and its
		// text key is built from the type.
		int index = SWService.instance.superWeaponInfoList.FindIndex (p => p.type == data.type && p.status == 3);
		if(index >= 0) {
			this.GetTText("Panel/hintTxt").text = LM.getText("com@superweaponbuffadd" + data.type);
			this.GetTText("Panel/hintTxt").gameObject.SetActive(true);
		} else {
			this.GetTText("Panel/hintTxt").gameObject.SetActive(false);
		}
	}

	public void use()
	{ 
		// Type 2 requests the shield; every other type requests iron. The sound plays and the view
		// closes right after the request is sent.
		if(data.type == 2) {
			SWService.instance.reqUseShiled();
			SoundManager.playSound(useShieldSound);
		} else {
			SWService.instance.reqUseIron();
			SoundManager.playSound(useIronSound);
		}
		close();
	}

	

	public void close()
	{
		// isBack is set on the PreView before the view is destroyed.
		GetComponent<PreView>().isBack = true;
		Destroy(gameObject);
	}
}
