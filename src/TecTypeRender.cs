/*
 * Draws one research branch button from a TecKindVO and opens that branch's tree view on click.
 * Start listens for ON_TEC_CHANGE and runs onChange once, which lights the doing marker if the
 * running research row belongs to this kind.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class TecTypeRender : ARender {
	public TecTypeRender() {

	}
	
	protected override void refreshView ()
	{
		TecKindVO vo = data as TecKindVO;
		transform.Find ("Text").GetComponent<Text> ().text = vo.name;
		this.GetTImage("icon").sprite = TResources.loadSprite(vo.icon);
		// The arrow and the lock mask are always opposites, both driven by the player's base
		// level.
		transform.Find ("arrow").gameObject.SetActive(vo.isUnlocked);
		transform.Find ("mask").gameObject.SetActive(!vo.isUnlocked);
	}

	void Start () {
		AcademyService.instance.addEventListener(AcademyService.ON_TEC_CHANGE,onChange);
		onChange(null);
	}
	
	void OnDestroy () {
		if(AcademyService.hasInsatnce()){
			AcademyService.instance.removeEventListener(AcademyService.ON_TEC_CHANGE,onChange);
		}
	}

	private void onChange(TEvent e){
		if(transform.Find("doing") != null){
			TecKindVO vo = data as TecKindVO;
			transform.Find("doing").gameObject.SetActive(false);
			ProgressInfo proInfo = ProgressService.instance.getProgressList().Find(p => p.type == ProgressType.ReseacheProgress);
			if(proInfo != null){
				TecAdvancedVO adVO = TecConfProxy.instance.getTecAdvancedVOByID(int.Parse(proInfo.param));
				if(adVO != null && vo.kind == adVO.kind){
					transform.Find("doing").gameObject.SetActive(true);
				}
			}
		}
	}
	
	public override void onClickRender ()
	{
		TecKindVO vo = data as TecKindVO;
		// A locked branch shows the base level it needs instead of opening.
		if(!vo.isUnlocked){
			Alert.Show(null,LM.getText("com@needBaseLevel",vo.unlockLevel));
			return;
		}
		TecTreeView view = TecTreeView.create(vo.kind);
		// The new tree view keeps this screen's root as its previous view.
		view.GetComponent<PreView>().preView = this.transform.root.gameObject;
	}
}
