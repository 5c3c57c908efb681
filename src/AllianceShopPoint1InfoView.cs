/*
 * Shows an info popup about alliance points. Create instantiates the prefab, Start fills the
 * description from the localized text key, and the close button destroys the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class AllianceShopPoint1InfoView : MonoBehaviour
{

	public AllianceShopPoint1InfoView()
	{

	}

	public static AllianceShopPoint1InfoView Create()
	{
		GameObject tPrefab = Resources.Load<GameObject>("ui/alliance/allianceshop/AllianceShopPoint1InfoView");

        GameObject tGameObject = GameObject.Instantiate(tPrefab) as GameObject;

        AllianceShopPoint1InfoView tAllianceShopPoint1InfoView = tGameObject.GetComponent<AllianceShopPoint1InfoView>();

		return tAllianceShopPoint1InfoView;
	}

	void Start()
	{
		// The description is set once in Start and does not change while the popup is open.
		Text tText = transform.Find("Panel/Text_Desc").GetComponent<Text>();
		LM.setText(tText, "AllianceShopPoint1InfoView@Text_Desc");
	}

	public void OnCloseBtnClick()
	{
		Destroy(gameObject);
	}
}
