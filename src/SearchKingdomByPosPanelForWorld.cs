/*
 * Kingdom-jump popup. create instantiates the prefab, and Start prefills the kingdom field with
 * the player's current k. search hands the typed number to the MoveToK object and closes the popup
 * only when the move reports success.
 */
using UnityEngine;
using UnityEngine.UI;


public class SearchKingdomByPosPanelForWorld : MonoBehaviour
{
    public static SearchKingdomByPosPanelForWorld create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/battle/SearchKingdomByPosPanelForWorld");
        GameObject go = Instantiate(prefab) as GameObject;
        return go.GetComponent<SearchKingdomByPosPanelForWorld>();

    }
    void Start()
	{

        transform.Find("Panel/txts/kTxt").GetComponent<InputField>().text = LoginService.Instance.userPosition.k + "";
	}

    public void search()
    {
        var kStr = transform.Find("Panel/txts/kTxt").GetComponent<InputField>().text;
        // An empty field shows an alert and stops. Any other text goes straight to int.Parse.
        if (kStr == string.Empty)
        {
            Alert.Show(null, LM.getText("com@inputGoodPos"));
            return;
        }
        int k = int.Parse(kStr);
        bool suc = (GameObject.Find("MoveToK").GetComponent<MoveToK>().moveTo(k, false));
        if (suc == true)
        {
            close();
        }
    }

    public void close()
    {
        Destroy(this.gameObject);
    }
}
