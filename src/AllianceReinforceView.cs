/*
 * Lists alliance members other than the player in five lists, grouped by level from 5 down to 1.
 * create instantiates the prefab, Start raises the dirty flag, and the first Update builds all
 * five lists once.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class AllianceReinforceView : MonoBehaviour {
	private bool _invalidate;

	public static AllianceReinforceView create ()
	{
		GameObject pfb = Resources.Load<GameObject> ("ui/alliance/AllianceReinforceView");
		GameObject go = Instantiate(pfb) as GameObject;
		return go.GetComponent<AllianceReinforceView>();
	}

	// Use this for initialization
	void Start () {
		_invalidate = true;
    }
	
	void OnDestroy () {
	}
	// Update is called once per frame
	void Update () {
		if(_invalidate){
			refreshView();
		}
	}
	
	void refreshView () {
		_invalidate = false;

		List<data.DBUnionUser> list =  LoginService.Instance.loginInfo.union_data.user_list;
		List<data.DBUnionUser> list1 = new List<data.DBUnionUser>();
		List<data.DBUnionUser> list2 = new List<data.DBUnionUser>();
		List<data.DBUnionUser> list3 = new List<data.DBUnionUser>();
		List<data.DBUnionUser> list4 = new List<data.DBUnionUser>();
		List<data.DBUnionUser> list5 = new List<data.DBUnionUser>();
		int len = list.Count;
		// Each member goes into the list for its level. The player, and any level outside 1 to 5,
		// appear in none. For example, levels 5, 3, 5 and 1, with the player at level 3, give
		// list1 two entries and list5 one.
		for(int i=0;i<len;i++){
			data.DBUnionUser item = list[i];
            if (item.user_level == 5 && item.user_id != LoginService.Instance.userID)
			{
				list1.Add(item);
			}else if(item.user_level == 4 && item.user_id != LoginService.Instance.userID){		
				list2.Add(item);
			}else if(item.user_level == 3 && item.user_id != LoginService.Instance.userID){
				list3.Add(item);
			}else if(item.user_level == 2 && item.user_id != LoginService.Instance.userID){
				list4.Add(item);
			}else if(item.user_level == 1 && item.user_id != LoginService.Instance.userID){
				list5.Add(item);
			}
		}

		// The list objects are named in matching order, so list1 holds level 5 and list5 holds
		// level 1.
		transform.Find("mask/content/list1").GetComponent<SimpleVList>().dataProvider = DataProviderUtil.getDataProvier(list1);
		transform.Find("mask/content/list2").GetComponent<SimpleVList>().dataProvider = DataProviderUtil.getDataProvier(list2);
		transform.Find("mask/content/list3").GetComponent<SimpleVList>().dataProvider = DataProviderUtil.getDataProvier(list3);
		transform.Find("mask/content/list4").GetComponent<SimpleVList>().dataProvider = DataProviderUtil.getDataProvier(list4);
		transform.Find("mask/content/list5").GetComponent<SimpleVList>().dataProvider = DataProviderUtil.getDataProvier(list5);
	}
}
