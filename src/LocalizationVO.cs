public class LocalizationVO
{
    public int nID;
    public string strDesc;
    /// <summary>
    /// Unity system language enum name
    /// </summary>
    public string strSystemLanguage; //Unity 系统枚举
    /// <summary>
    /// Code field used in translate requests
    /// </summary>
    public string strTranslateCode; //翻译用的请求字段
    /// <summary>
    /// Whether it is shown in the dropdown
    /// </summary>
    public bool bIsShow; //是否在下拉的界面展示
}
