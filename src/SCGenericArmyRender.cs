/*
 * Shows an army march as a progress row, finding the march through the ProgressInfo param index in
 * LoginService. The icon, name and process name are derived from that army, and acc opens quick
 * buy for the progress.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class SCGenericArmyRender : SCGenericRender
{
	public SCGenericArmyRender ()
	{
	}

	/// <summary>
	/// Looked up again on every access, so a march that is gone from the list reads as null.
	/// </summary>
	private ArmyShowInfo armyInfo {
		
		get {
			ProgressInfo info = this.data as ProgressInfo;
			return LoginService.Instance.getArmyInfoByIndex (info.param);
		}
		
	}

	protected override Sprite getIconSprite ()
	{
		ProgressInfo info = this.data as ProgressInfo;
		ArmyShowInfo army = LoginService.Instance.getArmyInfoByIndex (info.param);
		if (army == null) {
			return proIcons.marchIcon;
		}
		// Hero march and espionage share icons: status -1 shows the march icon, and any other
		// status shows the return icon.
		if (army.type == (int)ArmyType.HERO_MARCH_ACTION
			|| army.type == (int)ArmyType.HERO_ESPIONAGE) {

			if (army.status != -1)
				return proIcons.heroBackIcon;
			else
				return proIcons.heroMarchIcon;
		}
		if (army.type == (int)ArmyType.SPIRIT_BACK) {
			return proIcons.heroBackIcon;
		}

		if (army.type == (int)ArmyType.SPY) {
			return proIcons.spyIcon;
		}
		if (army.type == (int)ArmyType.RESOURCE_COLLECT) {
			return proIcons.collectIcon;
		}
		if (army.type == (int)ArmyType.RESOURCE_HELP) {
			return proIcons.sourceHelpIcon;
		}
		if (army.type == (int)ArmyType.MISSILE) {
			return proIcons.missileIcon;
		}
		if (army.type == (int)ArmyType.NUKE) {
			return proIcons.nukeIcon;
		}

		return proIcons.marchIcon;
	}

	/// <summary>
	/// Writes the target-position text straight to _nameTxt as well as returning it; returns an
	/// empty string when the army is not found.
	/// </summary>
	protected override string getName ()
	{

		if (armyInfo == null) {
			return string.Empty;
		}
 
		string str = LM.getText("com@targetpos:",PositionUtil.getStr(armyInfo.target));
		_nameTxt.text =  str;
		return str;
	}

	protected override string getProcessName ()
	{	
		ProgressInfo info = this.data as ProgressInfo;
		ArmyShowInfo army = LoginService.Instance.getArmyInfoByIndex (info.param);
		if (army == null) {
			return null;
		}
	
		return MartchNameUtil.getName (army);
}

	/// <summary>
	/// Does nothing once the march is no longer listed.
	/// </summary>
	public override void acc() {
		if (armyInfo == null) {
			return;
		}
		QuickBuyData data = new QuickBuyData ();
		data.pProgressInfo = this.data as ProgressInfo;
		new QuickBuyCommand ().excute (data);
	}
}
