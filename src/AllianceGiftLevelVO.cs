/// <summary>
/// 联盟等级VO
/// </summary>
public class AllianceGiftLevelVO
{
    //等级
    public int nLevel;

    //积分
    public int nPoint;

    public AllianceGiftLevelVO()
    {
    }
}
