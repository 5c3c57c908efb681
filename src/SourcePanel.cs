/*
 * Shows five resource amounts in short form, refreshing on the login service's resource event and
 * every 5 seconds while enabled. A resource button opens quick buy.
 */
using UnityEngine;
using data;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class SourcePanel : MonoBehaviour {

	private List<Text> _SourceTextList;

	private Coroutine _cor;

	private void Awake()
	{
		_SourceTextList = new List<Text> ();
		// Children Button_Resource1 to Button_Resource5 fill indices 0–4, and index i later shows
		// resource ID i + 1.
		for (int i = 1; i <= 5;i++) {
			_SourceTextList.Add (transform.Find ("Button_Resource" + i + "/Text").GetComponent<Text> ());
		}
	}

	private void Start()
	{
		LoginService.Instance.addEventListener ("ON_SOURCE_UPDATE", onSourceUpdate);
	}

	private void OnDestroy()
	{
		if (LoginService.hasInstance) {
			LoginService.Instance.removeEventListener ("ON_SOURCE_UPDATE", onSourceUpdate);
		}
	}

	private void onSourceUpdate(TEvent e)
	{
		updateSource ();
	}

	private void OnEnable()
	{
		// Stopping the previous loop before starting a new one keeps each enable from adding
		// another 5-second loop.
		if (_cor != null) {
			StopCoroutine (_cor);
		}
		_cor = StartCoroutine (tick());
	}

	private IEnumerator tick()
	{
		while (true) {
            updateSource();
			yield return new WaitForSeconds (5);
		}
	}

	private void updateSource()
	{
		// Before login data exists, the texts are left unchanged.
		if (!LoginService.hasInstance || LoginService.Instance.loginInfo == null) {
			return;
		}

        for (int i = 0; i < 5; i++) {
			_SourceTextList [i].text = UserResourceUtil.GetResourceValueForShort(i + 1);
		}
	}

	public void OnResourceBtnClick(int nID)
	{
		QuickBuyData nMonsterFightStartData = new QuickBuyData();
		// The button's ID is passed to quick buy as the resource to buy.
		nMonsterFightStartData.nResourceID = nID;

		new QuickBuyCommand().excute(nMonsterFightStartData);
		
	}
}
