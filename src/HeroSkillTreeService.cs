/*
 * Tracks which hero skills the player has learned, sends learn and reset requests to the server,
 * and applies the server's replies to the login data. A lazily built cache of finished skill ids,
 * which also counts every lower level and every prerequisite as finished, is cleared whenever the
 * learned list changes or a login succeeds. After each change, ON_HERO_TEC_CHANGE is raised so
 * views can redraw. HeroSkillVO reads this service and the skill config to decide whether a skill
 * is finished, unlocked, or what it buffs.
 */
using System;
using System.Collections.Generic;

public class HeroSkillTreeService : TEventDispatcher
{
	public const string ON_HERO_TEC_CHANGE = "ON_HERO_TEC_CHANGE";
	
	public const string ON_HERO_LEARN_FAIL = "ON_HERO_LEARN_FAIL";
	
	/// <summary>
	/// Listens to every server message for the life of the singleton; OnSeverMsg filters by command
	/// id.
	/// </summary>
	public HeroSkillTreeService ()
	{
		SocketWrapper.Instance.OnSeverMsg += OnSeverMsg;
	}
	
	private static HeroSkillTreeService _instance;
	
	public static HeroSkillTreeService instance {
		get {
			if (_instance == null) {
				_instance = new HeroSkillTreeService ();
			}
			return _instance;
		}
	}
	
	public static bool hasInsatnce ()
	{
		return _instance != null;
	}
	
	/// <summary>
	/// Looks the id up in the expanded cache, so a lower level or a prerequisite of a learned skill
	/// also counts as finished.
	/// </summary>
	public bool getTecFinished (int id)
	{
		List<int> allFinishedTecs = this.allFinishedTecs;
		{
			if (allFinishedTecs.IndexOf (id) != -1) {
				return true;
			}
		}


		return false;
	}
	
	/// <summary>
	/// Without hero info, a new empty list is returned on every read, so anything added to it is
	/// not kept.
	/// </summary>
	public List<data.ReaeachClassInfo> finishedTecs {
		get {
			if (LoginService.Instance.loginInfo.home_user_data.hero_info == null) {
				return new List<data.ReaeachClassInfo> ();
			}
			return LoginService.Instance.loginInfo.home_user_data.hero_info.id_list;
		}
	}
	
	/// <summary>
	/// Returns the skill to show for a type: the level after the learned one, or the learned one
	/// itself when it has no next level. If nothing of the type is learned, it returns the first
	/// configured entry of level 1 or lower, or null if there is none.
	/// </summary>
	public TecAdvancedVO getTopTecOfType (int type)
	{
		data.ReaeachClassInfo listVO = finishedTecs.Find (p => p.class_type == type);
		if (listVO != null) {
			HeroSkillVO heroSkill = new HeroSkillVO (HeroSkillTreeConfProxy.instance.getTecAdvancedVOByID (listVO.id));
			if (heroSkill.nexLevelTecAdvancedVO != null) {
				return heroSkill.nexLevelTecAdvancedVO;
			} else {
				return heroSkill.advancedVO;
			}
		}
		
		var treeAdvancedVOList = HeroSkillTreeConfProxy.instance.getTecAdvacedVOListByType (type);
		var topAdvancedVO = treeAdvancedVOList.Find (p =>  p.level <= 1);
		return topAdvancedVO;
	}
	
	private List<int> _allFinishedTecs;
	
	/// <summary>
	/// Built on first read after a reset. For each learned entry it adds that id and every lower
	/// level of the same type. It then follows preTech chains through getPreTecs. For example, a
	/// learned level 4 adds levels 1 to 3 of its type plus their listed prerequisites. IndexOf
	/// checks keep the ids unique.
	/// </summary>
	public List<int> allFinishedTecs {
		get {
			if (_allFinishedTecs != null) {
				return _allFinishedTecs;
			} else {
				
				_allFinishedTecs = new List<int> ();
				List<data.ReaeachClassInfo> finishedList = finishedTecs;
				
				int count = finishedList.Count;
				for (int i = 0; i < count; i++) {
					if (_allFinishedTecs.IndexOf (finishedList [i].id) == -1) {
						_allFinishedTecs.Add (finishedList [i].id);
					}
					TecAdvancedVO vo = HeroSkillTreeConfProxy.instance.getTecAdvancedVOByID (finishedList [i].id);
					List<TecAdvancedVO> preVoList = HeroSkillTreeConfProxy.instance.getTecAdvacedVOListByType (vo.type).FindAll (p => {
						return p.level < vo.level;
					});
					preVoList.ForEach (p => {
						if (_allFinishedTecs.IndexOf (p.id) == -1) {
							_allFinishedTecs.Add (p.id);
						}
					});
					
					getPreTecs (HeroSkillTreeConfProxy.instance.getTecAdvancedVOByID (finishedList [i].id));
				}
			}
			
			
			return _allFinishedTecs;
		}
	}
	
	/// <summary>
	/// Maps each cached id back to its config entry, in the order of the cache.
	/// </summary>
	public List<TecAdvancedVO> allFinishedHeroSkillVOS {
		get {
			var skillIDs = allFinishedTecs;
			var res = new List<TecAdvancedVO> ();
			skillIDs.ForEach (p => {
				res.Add (HeroSkillTreeConfProxy.instance.getTecAdvancedVOByID (p));
			});
			return res;
		}
	}
	
	/// <summary>
	/// Adds each listed prerequisite, then recurses into that prerequisite's own list. It does not
	/// add the lower levels of a prerequisite's type.
	/// </summary>
	private void getPreTecs (TecAdvancedVO vo)
	{
		if (vo == null) {
			return;
		}
		
		int count = vo.preTech.Count;
		for (int i = 0; i < count; i++) {
			if (_allFinishedTecs.IndexOf (vo.preTech [i]) == -1) {
				_allFinishedTecs.Add (vo.preTech [i]);
			}
			
			getPreTecs (HeroSkillTreeConfProxy.instance.getTecAdvancedVOByID (vo.preTech [i]));
		}
	}
	
	
	/// <summary>
	/// The returned uint comes from SendData, and callers pass it to ButtonLoading to tie a button
	/// to this request.
	/// </summary>
	public uint reqResearch (int skillID)
	{
		
		data.CmdReqHeroSKillLearn req = new data.CmdReqHeroSKillLearn ();
		req.id = skillID;
		
		data.CsInfo info = new data.CsInfo ();
		info.cmd = data.CmdID.ReqHeroSKillLearn;
		info.ext_info = new data.CsExtInfo ();
		info.ext_info.req_hero_skill_learn = req;
		
		return SocketWrapper.Instance.SendData (info);
	}
	
	/// <summary>
	/// Uses the second extension block (ext_info1), unlike the learn request.
	/// </summary>
	public uint reqResetSkills (int type, int itemID)
	{
		data.CmdReqHeroSkillClear req = new data.CmdReqHeroSkillClear ();
		req.type = type;
		req.item_id = itemID;
		
		data.CsInfo info = new data.CsInfo ();
		info.cmd = data.CmdID.ReqHeroSkillClear;
		info.ext_info1 = new data.CsExtInfo1 ();
		info.ext_info1.req_hero_skill_clear = req;
		
		
		return SocketWrapper.Instance.SendData (info);
	}
	
	
	private void OnSeverMsg (data.CsInfo info)
	{
		switch (info.cmd) {
		case data.CmdID.RspHeroSkillLearn:
			{
				
				// On success, it spends a fight point when the config kind is 1 and a work point
				// otherwise, then records the skill. Any non-zero result only raises
				// ON_HERO_LEARN_FAIL.
				if (info.result == 0) {
					TInstanceWithEventDispatcher<HeroService>.GetInstance.updateHeroChangeInfo (info.ext_info.rsp_hero_skill_learn.hero_change_info);
					if (HeroSkillTreeConfProxy.instance.getTecAdvancedVOByID (info.ext_info.rsp_hero_skill_learn.id).kind == 1) {
						TInstanceWithEventDispatcher<HeroService>.GetInstance.reduceFightSkillPoints ();
					} else {
						TInstanceWithEventDispatcher<HeroService>.GetInstance.reduceWorkSkillPoints ();
					}
				
					updateFinishedTec (info.ext_info.rsp_hero_skill_learn.id);
					LoginService.Instance.updateSource (info.ext_info.rsp_hero_skill_learn.source_change_info);
				} else {
					dispatchEvent (ON_HERO_LEARN_FAIL);
				}
				
			}
			break;
		case data.CmdID.RspLogin:
		case data.CmdID.RspNewLogin:
			if (info.result == 0) {
				// New login data may hold a different learned list, so the cache is dropped and
				// rebuilt on next read.
				_allFinishedTecs = null;
			}
			break;
		case data.CmdID.RspHeroSkillClear:
			{
				if (info.result == 0) {
					var clearType = info.ext_info1.rsp_hero_skill_clear.type;
					var learnedList = LoginService.Instance.loginInfo.home_user_data.hero_info.id_list;
					// Matches are collected first and removed afterwards, so the list is not
					// changed while ForEach walks it.
					var needRemoveList = new List<data.ReaeachClassInfo> ();
					learnedList.ForEach (p => {
						var skillVO = HeroSkillTreeConfProxy.instance.getTecAdvancedVOByID (p.id);
						if (skillVO.kind == clearType) {
							needRemoveList.Add (p);
						}
					});
					needRemoveList.ForEach (p => {
						learnedList.Remove (p);
					});
					

					TInstanceWithEventDispatcher<HeroService>.GetInstance.resetSkillPoints (clearType);
					TInstanceWithEventDispatcher<HeroService>.GetInstance.updateHeroChangeInfo (info.ext_info1.rsp_hero_skill_clear.hero_change_info);
					TInstanceWithEventDispatcher<PackService>.GetInstance.SetUserItemCount (info.ext_info1.rsp_hero_skill_clear.item_id, info.ext_info1.rsp_hero_skill_clear.item_num);
					// The cache is cleared before the event fires, so listeners rebuild it from
					// the trimmed list.
					_allFinishedTecs = null;
					
					
					LoginService.Instance.updateCash (info.ext_info1.rsp_hero_skill_clear.cash);
					dispatchEvent (ON_HERO_TEC_CHANGE, 0);
				}
			}
			break;
		}
	}
	
	/// <summary>
	/// Keeps one entry per class type: learning a higher level overwrites that type's stored id
	/// instead of adding a second entry.
	/// </summary>
	public void updateFinishedTec (int id)
	{
		var tecVO = HeroSkillTreeConfProxy.instance.getTecAdvancedVOByID (id);
		var type = tecVO.type;
		var list = LoginService.Instance.loginInfo.home_user_data.hero_info.id_list;
		var index = list.FindIndex (p => p.class_type == type);
		
		if (index >= 0) {
			list [index].id = id;
		} else {
			data.ReaeachClassInfo vo = new data.ReaeachClassInfo ();
			var advancedVO = HeroSkillTreeConfProxy.instance.getTecAdvancedVOByID (id);
			vo.id = id;
			vo.class_type = advancedVO.type;
			
			list.Add (vo);
		}
		
		// The cache must be cleared before dispatching, or listeners would read the old set.
		_allFinishedTecs = null;
		
		dispatchEvent (ON_HERO_TEC_CHANGE, id);
		
		// Copies the hero service's energy into the login data before pushing the whole hero info
		// back to the hero service.
		LoginService.Instance.loginInfo.home_user_data.hero_info.energy = TInstanceWithEventDispatcher<HeroService>.GetInstance.eng;
		TInstanceWithEventDispatcher<HeroService>.GetInstance.updateHeroInfo (LoginService.Instance.loginInfo.home_user_data.hero_info);
		
		
	}
	
	
	
}
	
internal class HeroSkillVO : TecVO
{
	/// <summary>
	/// Returns param1 of the finished skill of the same type one level lower, or 0 when there is
	/// none, for example at level 1.
	/// </summary>
	public override int totalBuffOfSameType {
		get {
			var heroSkillVOList = HeroSkillTreeService.instance.allFinishedHeroSkillVOS;
			var findVO = heroSkillVOList.Find (p => {
				return p.type == advancedVO.type && p.level == advancedVO.level - 1;
			});
			if (findVO == null) {
				return 0;
			} else {
				return findVO.param1;
			}
		}
	}
	
	public HeroSkillVO (TecAdvancedVO a) : base (a)
	{
	}
	
	
	public override bool finished {
		get {
			
			return HeroSkillTreeService.instance.getTecFinished (advancedVO.id);
			
		}
	}


	/// <summary>
	/// The previous level of the same type and every listed prerequisite must be finished.
	/// </summary>
	public override bool fillPreTec {
		// Stops at the first unmet requirement. A level-1 skill with an empty preTech list passes.
		get {
			var pre = this.preLevelTecAdvancedVO;
			if (pre != null && !HeroSkillTreeService.instance.getTecFinished (pre.id)) {
				return false;
			}
			int count = advancedVO.preTech.Count;
			for (int i = 0; i < count; i++) {
				if (!HeroSkillTreeService.instance.getTecFinished (advancedVO.preTech [i])) {
					return false;
				}
			}	
					
			
			return true;
		}
	}
	
	
	public override TecAdvancedVO nexLevelTecAdvancedVO {
		get {
			return HeroSkillTreeConfProxy.instance.getTecAdvancedVOByID (advancedVO.nextLevelTecID);
		}
	}
	
	/// <summary>
	/// Returns null when no same-type entry sits one level lower.
	/// </summary>
	public override TecAdvancedVO preLevelTecAdvancedVO {
		get {
			var sameVOList = HeroSkillTreeConfProxy.instance.getTecAdvacedVOListByType (advancedVO.type);
			var preLevelVO = sameVOList.Find (p => p.level == advancedVO.level - 1);
			return preLevelVO;
		}
	}
}
