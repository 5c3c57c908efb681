/// <summary>
/// Holds one notice's IDs, texts and shortcut type, and builds icon URLs from resource IDs under
/// GameConfig.NOTICE_URL.
/// </summary>
public class NoticeVO
{
    public int nID;
    public int nLargeResID;
    public int nSmallResID;
    public string strDesc;
    public string strDuration;
    public string strSubTitle;
    public string strTitle;
    public ShortCutType eShortCutType;

    public string strLargeResURL
    {
        get
        {
            // With nLargeResID 12 this yields NOTICE_URL + "icon/12.png", rebuilt on every read.
            return GameConfig.NOTICE_URL + "icon/" + nLargeResID + ".png";
        }
    }

    public string strSmallResURL
    {
        get
        {
            return GameConfig.NOTICE_URL + "icon/" + nSmallResID + ".png";
        }
    }
}
