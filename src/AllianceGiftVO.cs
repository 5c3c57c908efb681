/// <summary>
/// 联盟礼物VO
/// </summary>
public class AllianceGiftVO
{
    //ID
    public int nID;
    //资源ID
    public int nResID;
    //名字
    public string strName;

    public AllianceGiftVO()
    {
    }

    /// <summary>
    /// The path is built from nResID, so nResID 5 gives icon/alliance/gift/5.
    /// </summary>
    public string strIcon
    {
        get
        {
            return "icon/alliance/gift/" + nResID;
        }
    }
}
