/// <summary>
/// 通用的建筑详情弹窗源数据
/// </summary>
public class CommonInfoSession
{
    /// <summary>
    /// Created on first access through GetInstance; HasInstance only reports whether that has
    /// happened.
    /// </summary>
    private static CommonInfoSession m_pInstance;

	private BuildingVO m_pBuildingVO;
	
	public static CommonInfoSession GetInstance
	{
		get
		{
			if(m_pInstance == null)
			{
				m_pInstance = new CommonInfoSession();
			}
			return m_pInstance;
		}
	}

    /**** @brief 判断当前是否创建  *********/
	public static bool HasInstance
	{
		get{ return m_pInstance != null;}
	}

    /**** @brief 创建数据  *********/
    public void CreateSession(BuildingVO pBuildingVO)
    {
		// Stores the building whose details are shown; the popup renders read it through
		// pBuildingVO.
		m_pBuildingVO = pBuildingVO;
    } 

	public BuildingVO pBuildingVO
	{
		get { return m_pBuildingVO;}
	}

	
}
