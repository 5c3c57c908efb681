/// <summary>
/// Alliance help types (UnionHelpInfo.type) a building's help request may carry, as
/// AllianceHelpService.reqRequireHelp sends them: 1 first build, 2 first research, 3 upgrade.
/// </summary>
public enum UnionHelpType
{
	Building = 1,
	Professional = 2,
	Train = 3
}
