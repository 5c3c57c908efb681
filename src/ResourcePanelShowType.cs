/// <summary>
/// What a ResourcePanel shows for each resource: the amount held, the cost, or both.
/// </summary>
public enum ResourcePanelShowType
{
	RESOURCE_COST,
	COST_ONLY,
	RESOURCE_ONLY
}
