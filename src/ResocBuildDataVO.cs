/// <summary>
/// One parsed resgrow_c row: building id, mapped building type, growth, amount and cycling display
/// order.
/// </summary>
public class ResocBuildDataVO
{
	public int buildId;
	public int type;
	public int growth;
	public int amount;
	public int order;
}
