/*
 * Singleton holding the progress the current quick-buy popup works on; null means item or resource
 * mode.
 */
using data;

/// <summary>
/// QuickBuySession 如果有进度条项的临时缓存
/// </summary>
public class QuickBuySession : TInstance<QuickBuySession>
{
	private ProgressInfo m_pProgressInfo;

	public ProgressInfo pProgressInfo
	{
		get
		{
			return m_pProgressInfo;
		}
		set
		{
			m_pProgressInfo = value;
		}
	}

	public bool IsTimeReduce
	{
		get
		{
			// Only army progress counts as not time-reduce; every other type, build included,
			// gives true.
			if (m_pProgressInfo.type == ProgressType.ArmyProgress)
			{
				return false;
			}
			return true;
		}
	}
}
