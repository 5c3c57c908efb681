/// <summary>
/// Building ids (BuildAdvancedVO.id); the research centre is 21, as Tuto102 looks for it.
/// </summary>
public enum Building
{
	RESEARCH_CENTER = 21
}
