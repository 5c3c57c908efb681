/*
 * Wraps a research row with the player-state checks the tree uses. unlocked needs the level below
 * finished, every pretech finished and every prebuild met, and fillAll adds the resource check.
 * Level links come from TecConfProxy and completion from AcademyService, and the virtual members
 * let a subclass replace both.
 */
using UnityEngine;
using System.Collections.Generic;
using data;

public class TecVO {
	public TecAdvancedVO advancedVO;
	public TecVO(TecAdvancedVO a){
		if(a == null){
			DebugUtil.LogError("在组装TecVO时传入了一个空的TecAdvancedVO");
		}
		this.advancedVO = a;
	}

	public bool unlocked{
		get{
			return fillPreTec && fillPreBuild;
		}
	}
    
	public virtual int totalBuffOfSameType{
		get{
			List<TecAdvancedVO> finishedTec = AcademyService.instance.allFinishedTecVOS;
			// Finds the finished row one level below in the same type: level 3 reads level 2's
			// param1, or 0 if there is none.
			TecAdvancedVO vo = finishedTec.Find(p=>p.type == advancedVO.type && p.level == advancedVO.level-1);
			if(vo == null){
				return 0;
			}else{
				return vo.param1;
			}
		}
	}

	public ProgressInfo progressInfo{
		get{
			ProgressInfo pro = ProgressService.instance.getProgressList().Find(p=> p.type == ProgressType.ReseacheProgress && int.Parse(p.param) == advancedVO.id);
			return pro;
		}
	}

	public bool haveSendHelp{
		get{
			// With no union data, help is reported as already sent.
			if(LoginService.Instance.loginInfo.union_data == null){
				return true;
			}
			UnionHelpInfo info = LoginService.Instance.loginInfo.union_data.help_list.Find(p=>p.type == 2 && p.uin == LoginService.Instance.userID);
			if(info != null){return true;}
			return false;
		}
	}

	public virtual bool finished{
		get{
            return AcademyService.instance.getTecFinished(advancedVO.id);
		}
	}

    public virtual bool fillPreTec
    {
        get
        {
			TecAdvancedVO pre = preLevelTecAdvancedVO;
			// When no row one level below exists, only the pretech list counts.
			if(pre != null && !AcademyService.instance.getTecFinished(pre.id)){
				return false;
			}
			for (int i = 0, len = advancedVO.preTech.Count; i < len; i++)
            {                
				int id = advancedVO.preTech[i];
				if (!AcademyService.instance.getTecFinished(id))
				{
					return false;
				}
			}
			return true;
		}
	}

	public virtual TecAdvancedVO nexLevelTecAdvancedVO{
		get{
			TecAdvancedVO vo = TecConfProxy.instance.getTecAdvancedVOByID(advancedVO.nextLevelTecID);
			return vo;
		}
	}

	public virtual TecAdvancedVO preLevelTecAdvancedVO{
		get{
			TecAdvancedVO vo = TecConfProxy.instance.getTecAdvacedVOListByType(advancedVO.type).Find(p=>p.level == advancedVO.level-1);
			return vo;
		}
	}

	public bool isMaxLevel{
		get{
			bool finished = true;
			// True only when this row is at or past maxLevel and is itself finished.
			return advancedVO.level >= advancedVO.maxLevel && this.finished == finished;
		}
	}

	public bool fillAll{
		get
		{
			return advancedVO.fillSource
				&& fillPreBuild
				&& fillPreTec;
		}
	}
	
	
	public bool fillPreBuild
	{
		get
		{
			List<BuildingVO> datas = BuildingService.instance.getBuildingList();
			for(int i = 0, len = advancedVO.preBuild.Count;i < len;i++)
			{
				int id = advancedVO.preBuild [i];
				BuildAdvancedVO avo = BuildConfProxy.instance.getBuildAdvancedVOByID(id);
				// A building counts only if it has the required type, at least the required level,
				// and a status that is neither 2 nor 3.
				int index = datas.FindIndex(p => p.advancedVO.type == avo.type && p.baseInfo.status != 2 && p.baseInfo.status != 3 && p.advancedVO.level >= avo.level);
				if (index < 0)
				{
					return false;
				}
			}
			return true;
		}
	}
}
