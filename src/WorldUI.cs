/*
 * Top bar of the world map: keeps the cash label in step with ON_CASH_UPDATE events, registered in
 * Start and removed in OnDestroy, and handles the buttons for the battle map, going home and
 * searching kingdoms.
 */
using UnityEngine;
using UnityEngine.UI;

public class WorldUI : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
        LoginService.Instance.addEventListener("ON_CASH_UPDATE", onCashUpdate);
        // Called once with null to fill the label before any event arrives; the handler ignores
        // its argument.
        onCashUpdate(null);
	}

	void OnDestroy()
	{
        LoginService.Instance.removeEventListener("ON_CASH_UPDATE", onCashUpdate);
	}

    void onCashUpdate(TEvent e)
    {
        this.GetTText("Panel/chargeBtn/Text").text = LoginService.Instance.loginInfo.home_user_data.base_info.cash.ToString("N0");
    }

    public void toBattleMap()
    {
        LoadLevelView.show("BattleScene");
    }

    public void onHome()
    {
        int k = LoginService.Instance.userPosition.k;
        // Passes userPosition.k to the MoveToK component on the scene object found by that name.
        GameObject.Find("MoveToK").GetComponent<MoveToK>().moveTo(k, false);
    }

    public void onCharge()
    {
      
    }

    public void onSearch()
    {
        SearchKingdomByPosPanelForWorld.create();
    }
}
