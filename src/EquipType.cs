/// <summary>
/// Equipment slot kinds (EquipmentVO.showType, 1 to 6).
/// </summary>
public enum EquipType
{
	ET_CORE_MODULE = 1,
	ET_SUPPORT_MODULE,
	ET_LOAD_MODULE,
	ET_OUTPUT_MODULE1,
	ET_OUTPUT_MODULE2,
	ET_ADDITIONAL_MODULE
}
