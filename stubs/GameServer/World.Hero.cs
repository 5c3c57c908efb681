// Stand-in for the game's server: the world's heroes, captured and fallen.
using System.Collections.Generic;
using data;

namespace GameServer
{
	public partial class World
	{
		private readonly List<HeroDieInfo> _fallenHeroes = new List<HeroDieInfo>();

		/// <summary>
		/// Every hero executed in this world, oldest first (the archives' records).
		/// </summary>
		public List<HeroDieInfo> FallenHeroes
		{
			get
			{
				lock (this)
				{
					return _fallenHeroes;
				}
			}
		}

		/// <summary>
		/// Puts prisoner's hero in jailer's prison, as a won battle does.
		/// </summary>
		public void Imprison(Player jailer, Player prisoner)
		{
			lock (this)
			{
				prisoner.SetHeroStatus(Player.HERO_CAPTURED, jailer);
				DBPrisonInfo p = new DBPrisonInfo();
				p.user = prisoner.Uin;
				p.hero_id = prisoner.Hero.hero_id;
				p.hero_level = prisoner.Hero.hero_level;
				p.hero_name = prisoner.Hero.hero_name;
				p.user_name = prisoner.BaseInfo.user_name;
				p.release_time = (int)Now;
				p.army_index = string.Empty;
				jailer.UserData.prision.hero_list_.Add(p);
			}
		}

		/// <summary>
		/// Executes prisoner's hero held by jailer: it leaves the prison, is dead from now and joins
		/// the archives.
		/// </summary>
		public void Execute(Player jailer, Player prisoner)
		{
			lock (this)
			{
				jailer.UserData.prision.hero_list_.Remove(jailer.Prisoner(prisoner.Uin));
				prisoner.SetHeroStatus(Player.HERO_DEAD, null);
				HeroDieInfo dead = new HeroDieInfo();
				dead.show_info = new HeroShowInfo();
				dead.show_info.id = prisoner.Hero.hero_id;
				dead.show_info.hero_name = prisoner.Hero.hero_name;
				dead.show_info.level = prisoner.Hero.hero_level;
				dead.show_info.uin = prisoner.Uin;
				dead.show_info.uin_name = prisoner.BaseInfo.user_name;
				dead.die_time = Now;
				_fallenHeroes.Add(dead);
			}
		}
	}
}
