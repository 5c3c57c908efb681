/// <summary>
/// Alliance help types (UnionHelpInfo.type) a building's help request may carry, as
/// HandleBuildOrTecAccCommand sends them: 1 by default, 3 for an upgrade, 4 for a construction. A
/// research asks with 2, which is not a building's.
/// </summary>
public enum UnionHelpType
{
	Building = 1,
	Professional = 3,
	Train = 4
}
