/// <summary>
/// Holds one building's advanced config plus optional display values: recover, scale, rate, four
/// resources and two icons. Each value has a flag that becomes true on its first assignment and is
/// never reset, so callers can tell a value set to 0 or null from one never set. Unset int getters
/// return 0 and unset icon getters return null. The building ID, type and config object come from
/// the config found in the constructor.
/// </summary>
public class BuildingScaleVO
{
	private BuildAdvancedVO m_pBuildAdvancedVO;
	private bool m_bHasRecover;
	private bool m_bHasRecoverIcon;
	private bool m_bHasScale;
	private bool m_bHasScaleIcon;
	private bool m_bHasRate;
	private bool m_bHasResource1;
	private bool m_bHasResource2;
	private bool m_bHasResource3;
	private bool m_bHasResource4;
	private int m_nRecover;
	private string m_strRecoverIcon;
	private int m_nScale;
	private string m_strScaleIcon;
	private int m_nRate;
	private int m_nResource1;
	private int m_nResource2;
	private int m_nResource3;
	private int m_nResource4;
	
	public BuildingScaleVO(int nID)
	{
		// An unknown ID throws, so every instance holds a non-null config for nBuildingID and
		// nType to read.
		m_pBuildAdvancedVO = BuildConfProxy.instance.getBuildAdvancedVOByID(nID);
		
		if(m_pBuildAdvancedVO == null)
		{
			throw new System.Exception("建筑容量创建失败,无法找到建筑, ID : " + nID);
		}
	}
	
	public int nRecover
	{
		get { return m_nRecover; }
		set
		{
			m_nRecover = value;
			// The flag is set even when the assigned value is 0.
			m_bHasRecover = true;
		}
	}
		
	public bool bHasRecover
	{
		get { return m_bHasRecover; }
	}
    
	public string strRecoverIcon
	{
		get { return m_strRecoverIcon; }
		set
		{
			m_strRecoverIcon = value;
			// Assigning null still sets the flag.
			m_bHasRecoverIcon = true;
		}
	}
		
	public bool bHasRecoverIcon
	{
		get { return m_bHasRecoverIcon; }
	}
	
	public int nScale
	{
		get { return m_nScale; }
		set
		{
			m_nScale = value;
			m_bHasScale = true;
		}
	}
		
	public bool bHasScale
	{
		get { return m_bHasScale; }
	}
  
	public string strScaleIcon
	{
		get { return m_strScaleIcon; }
		set
		{
			m_strScaleIcon = value;
			m_bHasScaleIcon = true;
		}
	}
		
	public bool bHasScaleIcon
	{
		get { return m_bHasScaleIcon; }
	}
	
	public int nRate
	{
		get {return m_nRate; }
		set
		{
			m_nRate = value;
			m_bHasRate = true;
		}
	}
	
		
	public bool bHasRate
	{
		get { return m_bHasRate; }
	}
	
	public int nResource1
	{
		get { return m_nResource1; }
		set
		{
			m_nResource1 = value;
			m_bHasResource1 = true;
		}
	}
		
	public bool bHasResource1
	{
		get { return m_bHasResource1; }
	}
	
	public int nResource2
	{
		get { return m_nResource2; }
		set
		{
			m_nResource2 = value;
			m_bHasResource2 = true;
		}
	}
		
	public bool bHasResource2
	{
		get { return m_bHasResource2; }
	}
	
	public int nResource3
	{
		get { return m_nResource3; }
		set
		{
			m_nResource3 = value;
			m_bHasResource3 = true;
		}
	}
		
	public bool bHasResource3
	{
		get { return m_bHasResource3; }
	}
	
	public int nResource4
	{
		get { return m_nResource4; }
		set
		{	
			m_nResource4 = value;
			m_bHasResource4 = true;
		}
	}
		
	public bool bHasResource4
	{
		get { return m_bHasResource4; }
	}
   
    public int nBuildingID
	{
		get { return m_pBuildAdvancedVO.id;}
	}
	
	public int nType
	{
		get { return m_pBuildAdvancedVO.type;}
	}
	
	public BuildAdvancedVO pBuildAdvancedVO
	{
		get { return m_pBuildAdvancedVO;}
	}
}
