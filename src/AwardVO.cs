/// <summary>
/// Wraps one AwardInfo from the data layer and turns its type and id into the icon path and display
/// name used by reward rows; awardDesc joins the name with the param count. Both icon and name
/// switch on the same award types. Item-like types look the id up in the matching config proxy,
/// resource types build a path or name from the id, and score-like types return fixed paths or
/// localized keys. Any type not listed yields an empty string.
/// </summary>
public class AwardVO
{
    /// <summary>
    /// The award this view wraps; set once in the constructor and never replaced.
    /// </summary>
    private global::data.AwardInfo m_pAwardInfo;
    public AwardVO(global::data.AwardInfo pAwardInfo)
    {
        this.m_pAwardInfo = pAwardInfo;
    }

    public global::data.AwardInfo pAwardInfo
    {
        get
        {
            return this.m_pAwardInfo;
        }
    }

	/// <summary>
	/// Returns a sprite path without extension; AwardRender passes "png" to TResources.loadSprite
	/// with it.
	/// </summary>
	public string icon
	{
		get
		{
			switch ((global::data.AwardType)this.m_pAwardInfo.type)
			{
			case global::data.AwardType.AWARD_ITEM:
				return TInstance<ItemConfProxy>.GetInstance.GetItemVOByID(this.m_pAwardInfo.id).strIcon;
			case global::data.AwardType.AWARD_SOURCE:
				// Resource icons are keyed by id, e.g. id 3 gives "icon/resource/3".
				return "icon/resource/"+this.m_pAwardInfo.id;
			case global::data.AwardType.AWARD_CASH:
				// Cash uses resource id 6, matching the name branch, which passes 6 to
				// UserResourceUtil.GetResourceName.
				return "icon/resource/6";
			case global::data.AwardType.AWARD_EXP:
				return "icon/other/exp";
			case global::data.AwardType.AWARD_MISSION_SCORE:
				return "icon/other/questVIPScore";
			// Hero score, gift score and hero energy all share the energy icon, though their names
			// differ.
			case global::data.AwardType.AWARD_HERO_SCORE:
				return "icon/other/energy";
			case global::data.AwardType.AWARD_UNION_SCORE:
				return "icon/other/unionScore";
			case global::data.AwardType.AWARD_CONTRIBUTION:
				return "icon/other/contribution";
			case global::data.AwardType.AWARD_GIFT_SCORE:
				return "icon/other/energy";
			case global::data.AwardType.AWARD_HERO_ENERGY:
				return "icon/other/energy";
			case global::data.AwardType.AWARD_ARTICLE:
				return EquipmentProxy.GetInstance.GetEquipmentVOByID(this.m_pAwardInfo.id).strIcon;
			case global::data.AwardType.AWARD_COREPARTS:
				return ForgeCoreConfProxy.GetInstance.GetForgeCoreVOByID(this.m_pAwardInfo.id).strIcon;
			case global::data.AwardType.AWARD_PARTS:
				return ForgePartConfProxy.GetInstance.GetForgePartVOByID(this.m_pAwardInfo.id).strIcon;
			case global::data.AwardType.AWARD_MATERIAL:
				return ForgeMaterialConfProxy.GetInstance.GetForgeMaterialVOByID(this.m_pAwardInfo.id).strIcon;
			case global::data.AwardType.AWARD_GEM:
				return ForgeJewelConfProxy.GetInstance.GetForgeJewelVOByID(this.m_pAwardInfo.id).strIcon;
			case global::data.AwardType.AWARD_UNION_POINT:
				return "icon/other/unionPoint";
			case global::data.AwardType.AWARD_UNION_GIFT:
				return AllianceGiftConfProxy.GetInstance.GetAllianceGiftVOByID(this.m_pAwardInfo.id).strIcon;
				case global::data.AwardType.AWARD_SCORE:
					return "icon/other/power";
				// Army, defence and missile rewards all resolve through the same battle unit
				// lookup by id.
				case data.AwardType.AWARD_ARMY:
					return BattleUnitProxy.instance.getUnitVOByID(m_pAwardInfo.id).icon;
				case data.AwardType.AWARD_DEFENCE:
					return BattleUnitProxy.instance.getUnitVOByID(m_pAwardInfo.id).icon;
				case data.AwardType.AWARD_MISILLE:
					return BattleUnitProxy.instance.getUnitVOByID(m_pAwardInfo.id).icon;
			}
			// Reached for unlisted award types, so the caller gets an empty path.
			return string.Empty;
		}
	}

	/// <summary>
	/// Localized display name, chosen with the same type cases as icon; config-backed types use the
	/// entry's name field.
	/// </summary>
	public string name
	{
		get
		{
			switch ((global::data.AwardType)this.m_pAwardInfo.type)
			{
			case global::data.AwardType.AWARD_ITEM:
				return TInstance<ItemConfProxy>.GetInstance.GetItemVOByID(this.m_pAwardInfo.id).strName;
			case global::data.AwardType.AWARD_SOURCE:
				return UserResourceUtil.GetResourceName(this.m_pAwardInfo.id);
			case global::data.AwardType.AWARD_CASH:
				return UserResourceUtil.GetResourceName(6);
			case global::data.AwardType.AWARD_EXP:
				return LM.getText(LM.getText("com@exp"));
			case global::data.AwardType.AWARD_MISSION_SCORE:
				return LM.getText("com@questvipscore");
			case global::data.AwardType.AWARD_HERO_SCORE:
				return LM.getText("com@heroscore");
			case global::data.AwardType.AWARD_UNION_SCORE:
				return LM.getText("com@unionScore");
			case global::data.AwardType.AWARD_CONTRIBUTION:
				return LM.getText("com@contribution");
			case global::data.AwardType.AWARD_GIFT_SCORE:
				return LM.getText("com@AllianceGiftPoint");
			case global::data.AwardType.AWARD_HERO_ENERGY:
				return LM.getText("com@heroscore");
			case global::data.AwardType.AWARD_ARTICLE:
				return EquipmentProxy.GetInstance.GetEquipmentVOByID(this.m_pAwardInfo.id).strName;
			case global::data.AwardType.AWARD_COREPARTS:
				return ForgeCoreConfProxy.GetInstance.GetForgeCoreVOByID(this.m_pAwardInfo.id).strName;
			case global::data.AwardType.AWARD_PARTS:
				return ForgePartConfProxy.GetInstance.GetForgePartVOByID(this.m_pAwardInfo.id).strName;
			case global::data.AwardType.AWARD_MATERIAL:
				return ForgeMaterialConfProxy.GetInstance.GetForgeMaterialVOByID(this.m_pAwardInfo.id).strName;
			case global::data.AwardType.AWARD_GEM:
				return ForgeJewelConfProxy.GetInstance.GetForgeJewelVOByID(this.m_pAwardInfo.id).strName;
			case global::data.AwardType.AWARD_UNION_POINT:
				// Union points show a combined label: the contribution text, a plus sign, then the
				// union score text.
				return LM.getText("com@contribution") + "+" + LM.getText("com@unionScore");
			case global::data.AwardType.AWARD_UNION_GIFT:
				return AllianceGiftConfProxy.GetInstance.GetAllianceGiftVOByID(this.m_pAwardInfo.id).strName;
				case global::data.AwardType.AWARD_SCORE:
					return LM.getText("com@rankName02");
				case data.AwardType.AWARD_ARMY:
					return BattleUnitProxy.instance.getUnitVOByID(m_pAwardInfo.id).name;
				case data.AwardType.AWARD_DEFENCE:
					return BattleUnitProxy.instance.getUnitVOByID(m_pAwardInfo.id).name;
				case data.AwardType.AWARD_MISILLE:
					return BattleUnitProxy.instance.getUnitVOByID(m_pAwardInfo.id).name;
			}
			return string.Empty;
		}
	}

	public string awardDesc
	{
		get
		{
			// Example: a name of "Gold" with param 500 gives "Gold x500"; an unlisted type gives "
			// x500".
			return this.name + " x" + this.m_pAwardInfo.param;
		}
	}
}
