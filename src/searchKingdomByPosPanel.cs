/*
 * Coordinate-jump popup. Start prefills x and y with 255 and k with the player's kingdom. search
 * checks the three fields, takes the tile at x,y from the TileManager on Kingdom0 under the
 * GlobalWorld object, pairs it with k and asks CenterATile to centre on it.
 */
using UnityEngine;
using UnityEngine.UI;


public class SearchKingdomByPosPanel : MonoBehaviour
{
    void Start () {
        transform.Find("Panel/txts/xTxt").GetComponent<InputField>().text = 255 + string.Empty;
        transform.Find("Panel/txts/yTxt").GetComponent<InputField>().text = 255 + string.Empty;
        transform.Find("Panel/txts/kTxt").GetComponent<InputField>().text = LoginService.Instance.userPosition.k + "";
	}

    public void search()
    {
		// Each field is checked only for being empty, and every failure shows the same alert.
		// Parsing starts only after all three checks pass.
		if (transform.Find("Panel/txts/xTxt").GetComponent<InputField>().text == string.Empty)
		{
			Alert.Show(null, LM.getText("com@inputGoodPos"));
			return;
		}
		if (transform.Find("Panel/txts/yTxt").GetComponent<InputField>().text==string.Empty)
		{
			Alert.Show(null, LM.getText("com@inputGoodPos"));
			return;
		}
		if (transform.Find("Panel/txts/kTxt").GetComponent<InputField>().text==string.Empty)
		{
			Alert.Show(null, LM.getText("com@inputGoodPos"));
			return;
		}
		int x = int.Parse(transform.Find("Panel/txts/xTxt").GetComponent<InputField>().text);
        int y = int.Parse(transform.Find("Panel/txts/yTxt").GetComponent<InputField>().text);
        int k = int.Parse(transform.Find("Panel/txts/kTxt").GetComponent<InputField>().text);

        GameObject glb = GameObject.FindGameObjectWithTag("GlobalWorld");
        GameObject currentKingdom = glb.transform.Find("Kingdom0").gameObject;
        // The tile is always read from Kingdom0. k is attached only through TileVOWithK.
        TileVO newTile = currentKingdom.GetComponent<TileManager>().getTileByXY(x, y);
        TileVOWithK newVO = new TileVOWithK(k, newTile);

        // The panel closes only when centring succeeds. Otherwise the same invalid-position alert
        // is shown.
        bool suc = (GameObject.FindGameObjectWithTag("GlobalWorld").GetComponent<CenterATile>().center(newVO));
        if (suc == true)
        {
             close();
        }
        else
        {
            Alert.Show(null, LM.getText("com@inputGoodPos"));
        }
    }

    public void close()
    {
        Destroy(this.gameObject);
    }
}
