/*
 * Lists every level of one research line. It takes all rows of data's kind from the hero skill
 * config or the research config, keeps those with data's type and hands them to the vertical list.
 * data and isHeroSkill must be set after create and before Start runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class TecUpgradeDetailView : MonoBehaviour {
	public bool isHeroSkill;
	public TecAdvancedVO data;
	public static TecUpgradeDetailView create()
	{
		GameObject prefab = Resources.Load ("ui/building/academy/TecUpgradeDetailView") as GameObject;
		GameObject go = Instantiate(prefab) as GameObject;
		return go.GetComponent<TecUpgradeDetailView>();
	}

	void Start () {
		refreshView();
	}

	private void refreshView(){
		this.GetTText("Panel/mask/list/head/lvTxt").text = LM.getText("com@LvTxt");
		this.GetTText("Panel/mask/list/head/descTxt").text = LM.getText("com@boost");
		List<TecAdvancedVO> vos = null;
		if(isHeroSkill){
			vos = HeroSkillTreeConfProxy.instance.getTecAdvacedVOListByKind(data.kind);
		}else{
			vos = TecConfProxy.instance.getTecAdvacedVOListByKind(data.kind);
		}
		this.GetTText("Panel/title/Text").text = LM.getText("com@researchdetail:",data.name);
		this.GetTText("Panel/nameTxt").text = data.name;
		// Filtering by kind and then by type leaves only this line's levels, in config order.
		vos = vos.FindAll(p=>p.type == data.type);
		transform.Find("Panel/mask/list").GetComponent<SimpleVList>().dataProvider = DataProviderUtil.getDataProvier(vos);
	}

	public void close(){
		GameObject.Destroy(gameObject);
	}
}
