/*
 * Wraps a ProgressInfo in QuickBuyData and runs QuickBuyCommand; any other param, including null,
 * does nothing.
 */
using data;

public class HandleForgeAccCommand : ACommand
{
	public override void excute(object param = null)
	{
		ProgressInfo progressInfo = param as ProgressInfo;
		if (progressInfo != null)
		{
			QuickBuyData quickBuyData = new QuickBuyData();
			quickBuyData.pProgressInfo = progressInfo;
			new QuickBuyCommand().excute(quickBuyData);
		}
	}
}
