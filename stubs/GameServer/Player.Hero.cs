// Stand-in for the game's server: a player's hero, prison and message board.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using data;

namespace GameServer
{
	public partial class Player
	{
		/// <summary>
		/// Hero status values of DBHeroInfo.status as the client reads them (HeroService): free,
		/// held in another player's prison, dead.
		/// </summary>
		public const int HERO_FREE = 0;
		public const int HERO_CAPTURED = 1;
		public const int HERO_DEAD = 2;

		/// <summary>
		/// A new hero's energy, its ceiling and its recovery an hour; its fight and work skill
		/// points at level 1 (herodata_c, level 1).
		/// </summary>
		public const int HERO_ENERGY_MAX = 100;
		public const int HERO_ENERGY_RECOVER = 360;
		public const int HERO_SKILL_POINTS = 1;

		/// <summary>
		/// The comments on this player's message board, oldest first; a comment's inst_id counts
		/// from 1 on each board and is never reused.
		/// </summary>
		public readonly List<UserSpeakInfo> Comments = new List<UserSpeakInfo>();
		public int LastCommentInst;

		// Each hero skill's kind (1 fight, 2 work) and tree, from the client's own conf/skill_c.
		private static Dictionary<int, KeyValuePair<int, int>> _skills;

		/// <summary>
		/// The kind (key: 1 fight, 2 work) and tree (value) of hero skill id, as conf/skill_c
		/// gives them; kind 0 for an unknown id.
		/// </summary>
		public static KeyValuePair<int, int> Skill(int id)
		{
			if (_skills == null)
			{
				Dictionary<int, KeyValuePair<int, int>> skills = new Dictionary<int, KeyValuePair<int, int>>();
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", "conf", "skill_c.xml");
				foreach (XElement row in XDocument.Load(file).Root.Elements("SkillData"))
				{
					skills[(int)row.Element("skill_id")] = new KeyValuePair<int, int>((int)row.Element("skill_type"), (int)row.Element("skill_class"));
				}
				_skills = skills;
			}
			KeyValuePair<int, int> skill;
			return _skills.TryGetValue(id, out skill) ? skill : new KeyValuePair<int, int>(0, 0);
		}

		/// <summary>
		/// Learns hero skill id for one point of its kind: it takes the place of the lower level of
		/// its tree in id_list. False, with nothing learned, when no point of that kind is left.
		/// </summary>
		public bool LearnSkill(int id)
		{
			KeyValuePair<int, int> skill = Skill(id);
			DBHeroInfo h = Hero;
			if (skill.Key == 1 && h.fight_use_skill < h.fight_total_skill)
			{
				h.fight_use_skill++;
			}
			else if (skill.Key == 2 && h.work_use_skill < h.work_total_skill)
			{
				h.work_use_skill++;
			}
			else
			{
				return false;
			}
			h.id_list.RemoveAll(s => s.class_type == skill.Value);
			h.id_list.Add(new ReaeachClassInfo { id = id, class_type = skill.Value });
			return true;
		}

		/// <summary>
		/// Forgets every learned skill of one kind (1 fight, 2 work) and gives its points back.
		/// </summary>
		public void ClearSkills(int kind)
		{
			DBHeroInfo h = Hero;
			h.id_list.RemoveAll(s => Skill(s.id).Key == kind);
			if (kind == 1)
			{
				h.fight_use_skill = 0;
			}
			if (kind == 2)
			{
				h.work_use_skill = 0;
			}
		}

		public DBHeroInfo Hero
		{
			get { return UserData.hero_info; }
		}

		/// <summary>
		/// Makes the player's hero (ReqHeroBuy): level 1, free, full energy, the level's skill points.
		/// </summary>
		public void RecruitHero(int heroId, string name)
		{
			DBHeroInfo h = new DBHeroInfo();
			h.hero_id = heroId;
			h.hero_name = name ?? string.Empty;
			h.hero_level = 1;
			h.fight_total_skill = HERO_SKILL_POINTS;
			h.work_total_skill = HERO_SKILL_POINTS;
			h.energy = HERO_ENERGY_MAX;
			h.charge_energy_time = World.Now;
			h.status = HERO_FREE;
			h.prision_pos = new Position();
			UserData.hero_info = h;
			HeroChangeInfo c = UserData.hero_change_info;
			c.hero_level = h.hero_level;
			c.hero_exp = h.hero_exp;
			c.hero_energy = h.energy;
			c.hero_energy_max = HERO_ENERGY_MAX;
			c.hero_energy_recover = HERO_ENERGY_RECOVER;
			c.energy_charge_time = h.charge_energy_time;
		}

		/// <summary>
		/// Sets the hero's status (free, captured, dead) from now, with the prison it is held in.
		/// </summary>
		public void SetHeroStatus(int status, Player jailer)
		{
			DBHeroInfo h = Hero;
			h.status = status;
			h.status_time = World.Now;
			h.prison_user = jailer != null ? jailer.Uin : 0;
			h.prision_pos = new Position();
			if (jailer != null)
			{
				h.prision_pos.k = jailer.BaseInfo.city_position.k;
				h.prision_pos.x = jailer.BaseInfo.city_position.x;
				h.prision_pos.y = jailer.BaseInfo.city_position.y;
			}
		}

		/// <summary>
		/// The prisoner of this player's prison whose owner is user, or null.
		/// </summary>
		public DBPrisonInfo Prisoner(int user)
		{
			return UserData.prision.hero_list_.Find(p => p.user == user);
		}
	}
}
