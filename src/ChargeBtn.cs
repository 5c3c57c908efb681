using UnityEngine;

/// <summary>
/// Recharge button of the view title bars (ViewTopView puts one in place of its "chargeBtn" and
/// writes the cash into its "Text"). A click opens the shop over the view it sits in.
/// </summary>
public class ChargeBtn : MonoBehaviour
{
	public void OnBtnClick()
	{
		new HandleOpenShopCommand().excute(transform.root.gameObject);
	}
}
