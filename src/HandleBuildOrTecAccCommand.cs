/*
 * Chooses what the accelerate button does for a running progress. For a build progress with a free
 * speedup, it sends a zero-cost speedup and plays a click sound. Otherwise it asks the alliance
 * for help if none was sent for that building or research yet. When no help request is sent, it
 * falls back to the quick-buy command.
 */
using System;

class HandleBuildOrTecAccCommand : ACommand
{
	public HandleBuildOrTecAccCommand()
	{

	}

	/// <summary>
	/// 参数为当前操作进度信息ProgressInfo
	/// </summary>
	/// <param name="param"></param>
	public override void excute(System.Object param = null)
	{
		data.ProgressInfo pInfo = param as data.ProgressInfo;
		// A parameter that is not a ProgressInfo is ignored silently.
		if (pInfo == null) return;
		//在有免费加速的情况下处理

		bool isFreeAcc = false;

		// Only build progress is checked for a free speedup. Research always goes the help or buy
		// route.
		if (pInfo.type == data.ProgressType.BuildProgress)
		{
			isFreeAcc = ProgressUpdateManager.getIsFree(pInfo);
		}

		if (!isFreeAcc)
		{
			//求助流程的处理：快捷购买-免费加速-联盟求助
			bool needHelp = false;

			if (pInfo.type == data.ProgressType.BuildProgress)
			{
				// For build progress, param holds the building position as text.
				BuildingVO bVO = BuildingService.instance.getBuildingVOByPos(int.Parse(pInfo.param));

				if (bVO != null && !bVO.haveSendHelp)
				{
					// The help type sent depends on status: status 1 sends 3, status 3 sends 4,
					// and any other status sends 1.
					int e_status = 1; //没有发求助

					if (bVO.baseInfo.status == 1)
					{
						e_status = 3;//建筑升级
					}
					if (bVO.baseInfo.status == 3)
					{
						e_status = 4;//建筑建造
					}

					AllianceHelpService.instance.reqRequireHelp((e_status), bVO.baseInfo.inst);
					needHelp = true;
				}
			}

			if (pInfo.type == data.ProgressType.ReseacheProgress)
			{
				// For research, param holds the tech id. A TecVO is built from its config to check
				// whether help was already sent.
				TecVO tVO = new TecVO(TecConfProxy.instance.getTecAdvancedVOByID(int.Parse(pInfo.param)));

				if (!tVO.haveSendHelp)
				{
					AllianceHelpService.instance.reqRequireHelp(2, tVO.advancedVO.id);
					needHelp = true;
				}
			}

			// Reached when the help request was already sent or the building was not found. Quick
			// buy is then offered instead.
			if (!needHelp)
			{
				QuickBuyData buydata = new QuickBuyData();
				buydata.pProgressInfo = pInfo;
				new QuickBuyCommand().excute(buydata);
			}
		}
		else
		{
			ProgressService.instance.reqSpeedUp(pInfo.progress_inst, 0);
			SoundManager.playSound(SoundManager.instance.btnClickSound);
		}
	}
}
