/// <summary>
/// Holds one configured message entry; strInfo is the template with '#' placeholders.
/// </summary>
public class MessageVO
{
	public int nID;
    public int nType;
    public string strFrom;
	public string strTitle;
	public string strDesc;
    public string strInfo;
}
