/*
 * Shows one map mark as a list row and acts on it: delete it, open the edit dialog, or move the
 * map to its tile. Every row subscribes to the service's delete and change events and reacts only
 * when the event's id matches its own mark.
 */
using UnityEngine;
using DG.Tweening;
using data;
using UnityEngine.UI;

public class MapMarkRender :ARender{
	private Button btn1;
	private Button btn2;
	private Button btn3;

	private Text titleTxt;
	private Text posTxt;
	private Image icon;
	private MapMarkVO mmvo;

	void Awake(){
		titleTxt = transform.Find ("Panel_1/Text_1").GetComponent<Text>();
		posTxt = transform.Find ("Panel_1/Text_2").GetComponent<Text>();
		icon = transform.Find ("Panel_1/Image").GetComponent<Image>();
		btn1 = transform.Find ("Panel_2/Button_1").GetComponent<Button>();
		btn2 = transform.Find ("Panel_2/Button_2").GetComponent<Button>();
		btn3 = transform.Find ("Panel_2/Button_3").GetComponent<Button>();
		MapMarkService.instance.addEventListener(MapMarkService.DELETE_MAPMARK_SUCCESS, delSuccess);
		MapMarkService.instance.addEventListener(MapMarkService.CHANGE_MAPMARK_SUCCESS, changeSuccess);
	}

	protected override void refreshView(){
		// Each refresh reads the row's data as a MapMarkVO; the button handlers do nothing while
		// mmvo is still null.
		mmvo = this.data as MapMarkVO;
		icon.sprite = TResources.loadSprite(mmvo.iconStr);
		titleTxt.text = mmvo.title;
		LM.setText(posTxt,"com@MapMarkAlertView_position",mmvo.posStr);
	}


	//删除
	public void delBtn(){
		if (mmvo != null) {
			ButtonLoading.show(MapMarkService.instance.reqDelMapMark(mmvo.id),btn1);
		}
	}


	//修改
	public void changeBtn(){
		if (mmvo != null) {
			MapMarkAlertView.create().initView(mmvo);
		}
	}

	//跳转
	public void goToBtn(){
		if (mmvo != null) {
			// A k of -1 is refused; otherwise the move runs and the whole UI hierarchy this row
			// sits in is destroyed.
			if(mmvo.pos.k == -1){
				Alert.Show(null,LM.getText("com@cantGoTO"));
				return;	
			}
			new MoveToTileCommand().excute(mmvo.pos);
			Destroy(transform.root.gameObject);
		}
	}

	void changeSuccess(TEvent obj){
		// Change events carry the updated BookmarkInfo and delete events carry the int id, so each
		// handler casts the data to match.
		BookmarkInfo bi = obj.data as BookmarkInfo;
		if (mmvo != null) {
			if (bi.intst_id == mmvo.id) {
				MapMarkVO mmvo1 = MapMarkService.instance.getVOByInfo(bi);
				icon.sprite = TResources.loadSprite(mmvo1.iconStr);
				titleTxt.text = mmvo1.title;
				posTxt.text = mmvo1.posStr;
			}
		}
	}

	private void delSuccess(TEvent obj){
		int inst_id = (int)obj.data;
		if (mmvo != null) {
			if (inst_id == mmvo.id) {
				Destroy (this.gameObject);
			}
		}
	}

	void OnDestroy(){
		MapMarkService.instance.removeEventListener(MapMarkService.DELETE_MAPMARK_SUCCESS, delSuccess);
		MapMarkService.instance.removeEventListener(MapMarkService.CHANGE_MAPMARK_SUCCESS, changeSuccess);
	}
}
