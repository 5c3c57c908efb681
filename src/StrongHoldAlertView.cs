/*
 * Popup for a stronghold level-up or a VIP level-up. create instantiates the prefab, then one of
 * two initView overloads sets a building id or a VIPVO, and each setter schedules its own refresh
 * after a short delay instead of running it at once. refreshView lists six resource rewards, the
 * buildings and function text the level unlocks, and chooses which of panels 2 and 3 to show; it
 * relies on text and panel references cached in Start. refreshVIPView hides those panels and feeds
 * the non-empty VIP perk strings into a SimpleVList.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using data;


public class StrongHoldAlertView : MonoBehaviour
{
		/// <summary>
		/// Set in Start and cleared in OnDestroy, so it is null until a popup has started; with two
		/// popups alive it points at the later one.
		/// </summary>
		public static StrongHoldAlertView instance;
		public static StrongHoldAlertView create ()
		{
				GameObject _res = Resources.Load<GameObject> ("ui/building/StrongHoldAlertView");
				GameObject _view = Instantiate (_res) as GameObject;

				return _view.GetComponent<StrongHoldAlertView> ();
		}

		public void initView (int bid, GameObject preView = null)
		{
				// Requires a PreView component on the prefab root, which stores the view to return
				// to.
				gameObject.GetComponent<PreView> ().preView = preView;
				builidID = bid;
		}

		public void initView (VIPVO vVO, GameObject preView = null)
		{
				gameObject.GetComponent<PreView> ().preView = preView;
				vipVO = vVO;
		}

		private int _builidID;

		private int builidID {
				get {
						return _builidID;
				}

				set {
						_builidID = value;
						// The StrongHoldVO is fetched as soon as the id is set; the delayed
						// refreshView reads it.
						shVO = StrongHoldProxy.instance.getStrongHoldVOByID (builidID);
						CancelInvoke ("refreshView");
						Invoke ("refreshView", 0.015f);
				}

		}

		private VIPVO _vipVO;

		private VIPVO vipVO {
				get {
						return _vipVO;
				}

				set {
						_vipVO = value;
						// Cancelling first means repeated VIP assignments inside the delay refresh
						// once.
						CancelInvoke ("refreshVIPView");
						Invoke ("refreshVIPView", 0.015f);
				}

		}

		private Text txt_1;
		private Text txt_2_title;
		private Text txt_2;
		private Text txt_3_title;
		private Text txt_3;
		private Text titleTxt;
		private GameObject panel2;
		private GameObject panel3;
		private StrongHoldVO shVO;



		// Use this for initialization
		void Start ()
		{
				txt_2_title = transform.Find ("Panel/mask/list/Panel_2/title/Text").GetComponent<Text> ();
				txt_2 = transform.Find ("Panel/mask/list/Panel_2/Text").GetComponent<Text> ();

				txt_3_title = transform.Find ("Panel/mask/list/Panel_3/title/Text").GetComponent<Text> ();
				txt_3 = transform.Find ("Panel/mask/list/Panel_3/Text").GetComponent<Text> ();

				titleTxt = transform.Find ("Panel/Text").GetComponent<Text> ();

				panel2 = transform.Find ("Panel/mask/list/Panel_2").gameObject;
				panel3 = transform.Find ("Panel/mask/list/Panel_3").gameObject;
				
				instance = this;

				// While a tutorial is running (currentTutoID nonzero) the popup destroys itself
				// right after starting.
				if (TutoManager.currentTutoID != 0) {
						Destroy (this.gameObject);
				}
		}

		void OnDestroy ()
		{
				instance = null;
		}

		private void refreshVIPView ()
		{
				transform.Find ("Panel/mask/list/Panel_1").gameObject.SetActive (false);
				transform.Find ("Panel/mask/list/Panel_2").gameObject.SetActive (false);
				transform.Find ("Panel/mask/list/Panel_3").gameObject.SetActive (false);
				transform.Find ("Panel/mask/list/vipPanel").gameObject.SetActive (true);

				LM.setText (transform.Find ("Panel/Text").GetComponent<Text> (), "com@VIPLevelUp", vipVO.level.ToString ());
		
				List<string> list = new List<string> ();
				List<string> vipList = new List<string> ();
		
				list.Add (vipVO.strFreebuildtime);
				list.Add (vipVO.strResgrowup);
				list.Add (vipVO.strshowVIPInchat);
				list.Add (vipVO.strVipmission);
				list.Add (vipVO.strDailymission);
				list.Add (vipVO.strAlliancemission);
				list.Add (vipVO.strMarchspeed);
				list.Add (vipVO.strForgespeed);
				list.Add (vipVO.strAutodaily);
				list.Add (vipVO.strAutoalliance);
				list.Add (vipVO.strVipaward);
				list.Add (vipVO.strArmydam);
				list.Add (vipVO.strAttack);
				list.Add (vipVO.strDefence);
				list.Add (vipVO.strMaxhp);
				list.Add (vipVO.strArmycap);
		
				// Empty perk strings are dropped so only perks this level has are listed; a null
				// entry is not equal to string.Empty and would be kept.
				foreach (string item in list) {
						if (item != string.Empty) {
								vipList.Add (item);
						}
				}
		
				SimpleVList vipListView = transform.Find ("Panel/mask/list/vipPanel").GetComponent<SimpleVList> ();

				vipListView.dataProvider = DataProviderUtil.getDataProvier (vipList);
		
		}

		private void refreshView ()
		{
				// Panels 1 to 3 are reactivated first, so panels hidden by an earlier refresh can
				// show again.
				transform.Find ("Panel/mask/list/Panel_1").gameObject.SetActive (true);
				transform.Find ("Panel/mask/list/Panel_2").gameObject.SetActive (true);
				transform.Find ("Panel/mask/list/Panel_3").gameObject.SetActive (true);
				transform.Find ("Panel/mask/list/vipPanel").gameObject.SetActive (false);

				// The title is filled with the level of the stronghold's BuildAdvancedVO.
				LM.setText (titleTxt, "com@StrongholdAlertTitle", BuildConfProxy.instance.getBuildAdvancedVOByID (shVO.buildingID).level);

				// Rows render_1 to render_6 pair ResourceNameN with upgradegiftRecList[N-1],
				// parsed as int and shown with separators, so the list needs six numeric entries.
				for (int i = 1; i <= 6; i++) {
						transform.Find ("Panel/mask/list/Panel_1/Panel/render_" + i + "/Text").GetComponent<Text> ().text = LM.getText ("com@ResourceName" + i) + " + " + int.Parse (shVO.upgradegiftRecList [i - 1]).ToString ("N0");
				
						// Row 6 is hidden when the sixth entry is one character or less, so "0"
						// and "5" both hide it while "50" shows it.
						if (shVO.upgradegiftRecList [5].Length <= 1 || shVO.upgradegiftRecList [5] == "0") {
								transform.Find ("Panel/mask/list/Panel_1/Panel/render_6").gameObject.SetActive (false);
						}
				} 
		
		
				// Build ids and function text both present: panel 2 lists building names and panel
				// 3 shows the function text.
				if (shVO.upgradegiftBuildIDList.Length > 0 && shVO.upgradegiftBuildIDList [0] != string.Empty && shVO.upgradegiftFunStr != string.Empty) {

						LM.setText (txt_2_title, "com@StrongholdAlertTxt2Title");
						LM.setText (txt_2, buildingName ());

						LM.setText (txt_3_title, "com@StrongholdAlertTxt3Title");
						LM.setText (txt_3, shVO.upgradegiftFunStr);


				} else if (shVO.upgradegiftBuildIDList [0] == string.Empty && shVO.upgradegiftFunStr != string.Empty) {
						LM.setText (txt_2_title, "com@StrongholdAlertTxt3Title");
						LM.setText (txt_2, shVO.upgradegiftFunStr);
						panel3.SetActive (false);
				} else if (shVO.upgradegiftBuildIDList.Length > 0 && shVO.upgradegiftBuildIDList [0] != string.Empty && shVO.upgradegiftFunStr == string.Empty) {
						LM.setText (txt_2_title, "com@StrongholdAlertTxt2Title");
						LM.setText (txt_2, buildingName ());
						panel3.SetActive (false);
				} else {
						// Nothing unlocked: both panels are hidden, leaving only the resource
						// rows.
						panel2.SetActive (false);
						panel3.SetActive (false);
				}
		
		}

		/// <summary>
		/// Joins the name of each build id in upgradegiftBuildIDList, each followed by a newline;
		/// every entry must parse as an int and resolve in BuildConfProxy.
		/// </summary>
		private string buildingName ()
		{
				string tempname = string.Empty;
				string[] values = shVO.upgradegiftBuildIDList;
				foreach (string id in values) {
						int bid = int.Parse (id);
			
						tempname += BuildConfProxy.instance.getBuildAdvancedVOByID (bid).name + "\n";
				}
				return tempname;
		}

		public void closeBtn ()
		{

				Destroy (gameObject);
		}
}
