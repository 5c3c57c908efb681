public static partial class Prefabs
{
	// The reinforcement window lists the other members by rank, level 5 to 1, each list of rows
	// with a send button.
	static partial void reinforce()
	{
		for (int list = 1; list <= 5; list++)
		{
			Cells("ui/alliance/AllianceReinforceView", "mask/content/list" + list, typeof(AllianceReinforceRender));
		}
	}
}
