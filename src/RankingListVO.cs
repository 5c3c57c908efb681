/// <summary>
/// One ranking definition, loaded from the configuration XML by RankingListConfProxy.
/// </summary>
public class RankingListVO
{
	public int nID;
	public int nType;
	public string strName;
	public bool bIsPercent;
	public RankingListVO ()
	{

	}
}
