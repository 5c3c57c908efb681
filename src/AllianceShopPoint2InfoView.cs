/*
 * Shows a second info popup about alliance points. Create instantiates the prefab, Start fills the
 * description from its localized text key, and the close button destroys the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class AllianceShopPoint2InfoView : MonoBehaviour
{

	public AllianceShopPoint2InfoView()
	{

	}

	public static AllianceShopPoint2InfoView Create()
	{
        GameObject tPrefab = Resources.Load<GameObject>("ui/alliance/allianceshop/AllianceShopPoint2InfoView");

        GameObject tGameObject = GameObject.Instantiate(tPrefab) as GameObject;

        AllianceShopPoint2InfoView tAllianceShopPoint2InfoView = tGameObject.GetComponent<AllianceShopPoint2InfoView>();

		return tAllianceShopPoint2InfoView;
	}

	void Start()
	{
		// The description is set once in Start and does not change while the popup is open.
		Text tText = transform.Find("Panel/Text_Desc").GetComponent<Text>();
		LM.setText(tText, "AllianceShopPoint2InfoView@Text_Desc");
	}

	public void OnCloseBtnClick()
	{
		Destroy(gameObject);
	}
}
