/*
 * Collects fixed key strings in groups: language and volume settings, display, tutorial and intro
 * flags, saved server addresses, a pushM_ group, a QuickHint_ group and two Translate_ keys. Each
 * constant's value matches its own name except soundVol and musicVol, whose values begin with a
 * capital letter. Because readers and writers share these strings, changing a value means anything
 * kept under the old string no longer matches, so a rename of a constant is safer than a change of
 * its value.
 */
using UnityEngine;

public class PlayerPrefabNames {
	public const string LANG = "LANG";
	public const string soundVol = "SoundVol";
	public const string musicVol = "MusicVol";
	public const string showBuildingName = "showBuildingName";
	public const string troopTuto = "troopTuto";
    public const string IP = "IP";
    public const string CHAT_IP = "CHAT_IP";

    public const string pushM_Battle = "pushM_Battle";
    public const string pushM_Relic = "pushM_Relic";
    public const string pushM_Mail = "pushM_Mail";
    public const string pushM_Troop = "pushM_Troop";
    public const string pushM_Production = "pushM_Production";
    public const string pushM_SWeapon = "pushM_SWeapon";
    public const string pushM_Mission = "pushM_Mission";
    public const string pushM_Forge = "pushM_Forge";
    public const string pushM_Repair = "pushM_Repair";
    public const string pushM_Buff = "pushM_Buff";
    public const string pushM_Prize = "pushM_Prize";

    public const string shownBattleIntro = "shownBattleIntro";

    //QuickHint
    public const string QuickHint_ShowBuff = "QuickHint_ShowBuff";
    public const string QuickHint_ShowEvent = "QuickHint_ShowEvent";
    public const string QuickHint_ShowShortcut = "QuickHint_ShowShortcut";
    public const string QuickHint_ShowGift = "QuickHint_ShowGift";
    public const string QuickHint_ShowMission = "QuickHint_ShowMission";
    public const string QuickHint_Status = "QuickHint_Status";

    public const string Translate_Status = "Translate_Status";
    public const string Translate_Target_Code = "Translate_Target_Code";
}
