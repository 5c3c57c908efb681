/// <summary>
/// Building types passed straight to BuildingService.getBuildingListByType; the command centre is
/// 27, as ShowSpecifiedBuildingViewCommand and BattleCityView read it.
/// </summary>
public static class BuildingType
{
	public const int COMMAND_DURING_CENTER = 27;
}
