/// <summary>
/// Holds the fields of one ranking entry and has no behaviour of its own.
/// </summary>
public class ALRankVO
{
	public int rankID;
	public int PositionInRank;
	public string rankNmae = string.Empty;
	public int value;
	public int unionID;

}
