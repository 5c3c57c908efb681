/*
 * Shared state for the part-selection flow, holding the item being inspected and its chosen
 * replacement. The constructor subscribes to ForgeService core and part changes and re-raises them
 * as ON_TYPE_CHANGE, so views need to listen to one source only. Exchange and DiscardItem pass the
 * stored items to ForgeService and return its result.
 */
using data;

public class PartSelectSession : TEventDispatcher 
{
    private static PartSelectSession m_pInstance;
	public const string ON_TYPE_CHANGE = "ON_TYPE_CHANGE";

	public object							pSelectForgeAdvancedVO;
	public object							pExchangeForgeAdvancedVO;
	
	public PartSelectSession()
	{
		ForgeService.GetInstance.addEventListener ("ON_FORGE_CORE_CHANGE", OnItemChange);
		ForgeService.GetInstance.addEventListener ("ON_FORGE_PART_CHANGE", OnItemChange);
	}

	public static PartSelectSession GetInstance
	{
		get
		{
			if (m_pInstance == null)
			{
				m_pInstance = new PartSelectSession();
			}
			return m_pInstance;
		}
	}

	/**
	 * 检查单例是否已经被创建
	 * @return 是否已经创建
	 */
	public static bool HasInstance
	{
		get
		{
			return m_pInstance == null ? false : true;
		}
	} // end method HasInstance

	// destructor
	~PartSelectSession()
	{
		// Removes the two subscriptions made in the constructor.
		ForgeService.GetInstance.removeEventListener ("ON_FORGE_CORE_CHANGE", OnItemChange);
		ForgeService.GetInstance.removeEventListener ("ON_FORGE_PART_CHANGE", OnItemChange);
	}

	private void OnItemChange(TEvent pEvent)
	{
		dispatchEvent (ON_TYPE_CHANGE);
	}
	
	public void CreateSession()
	{
		// Clears both picks; PartView calls this on every refresh.
		pSelectForgeAdvancedVO = null;
		pExchangeForgeAdvancedVO = null;
	}

	public uint Exchange()
	{
		return ForgeService.GetInstance.ExchangeItem (pSelectForgeAdvancedVO, pExchangeForgeAdvancedVO);
	}

	public uint DiscardItem(int nSelectValue)
	{
		return ForgeService.GetInstance.DiscardItem (pSelectForgeAdvancedVO, nSelectValue);
	}
}
