/*
 * Shows one rank's alliance permissions: setting data, directly or through InitView, schedules a
 * short delayed refresh that sets the rank title and icon and fills the list with one row per
 * permission.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;

public class ALAuthority2ndView : MonoBehaviour {
	
	private int _data;
	
	
	private Text titleTxt;
	public static ALAuthority2ndView create() {
		GameObject go = Resources.Load<GameObject> ("ui/alliance/ALAuthority2ndView");
		GameObject o = Instantiate (go) as GameObject;
		return o.GetComponent<ALAuthority2ndView> ();
	}
	void Start () {
		LM.setText (this.GetTText ("ViewTopUI/nameTxt"), "com@authority");
		titleTxt = this.GetTText ("Panel/title/ALA2ndTitleTxt");
	}
	
	public void InitView(int rankID, GameObject preView){
		transform.GetComponent<PreView> ().preView = preView;
		this.data = rankID;
	}
	/// <summary>
	/// The rank number, 1 to 5, chooses the title key, the icon file and the table column read in
	/// getList.
	/// </summary>
	public int data {
		get { 
			return _data;
		}
		set { 
			_data = value;
			// Cancelling before invoking merges repeated sets into one refresh; the delay also
			// gives Start a chance to look up titleTxt first.
			CancelInvoke ("refreshView");
			Invoke ("refreshView", 0.015f);
		}
	}
	
	void refreshView () {
		LM.setText (titleTxt, "AllianceAuthorityChangeView@Text_" + data);	
		transform.Find ("Panel/title/Image").GetComponent<Image> ().sprite = TResources.loadSprite("icon/alliance/allianceLevel/"+this.data, "png");
		SimpleVList list = transform.Find ("Panel/mask/list").GetComponent<SimpleVList> ();
		List<System.Array> li = getList(this.data);
		list.dataProvider = DataProviderUtil.getDataProvier(li);
	}
	
	
	public List<System.Array> getList(int rank){
		// Index 0 holds the Authority_01 label, so a table id of n selects label n-1.
		string[] ss = new string[]{LM.getText("com@Authority_01"),LM.getText("com@Authority_02"),LM.getText("com@Authority_03"),LM.getText("com@Authority_04"),LM.getText("com@Authority_05"),LM.getText("com@Authority_06"),LM.getText("com@Authority_07"),LM.getText("com@Authority_08"),LM.getText("com@Authority_09"),LM.getText("com@Authority_10"),LM.getText("com@Authority_11"),LM.getText("com@Authority_12"),LM.getText("com@Authority_13"),LM.getText("com@Authority_14"),LM.getText("com@Authority_15"),LM.getText("com@Authority_16")};
		int[,] ii = new int[16,6];
		// The shared table from the proxy; the first access loads it from the config file.
		ii = AuthorityProxy.instance.array;
		List<System.Array> li = new List<System.Array>(); 
		
		for (int i = 0; i < 16; i++) {
			string[] ar = new string[2];
			// Example: row id 3 gives ss[2], the Authority_03 text; with rank 5, ar[1] is column 5
			// of that row as text.
			ar[0] = ss[ii[i,0]-1];
			ar[1] = ii[i,rank].ToString();
			li.Add(ar);
		}
		return li;
	}
	

}
