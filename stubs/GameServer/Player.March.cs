// Stand-in for the game's server: the troops a march takes out of a city and brings back.
using System.Collections.Generic;
using data;

namespace GameServer
{
	public partial class Player
	{
		/// <summary>
		/// Takes the troops (soldier type and number) from the city's army for a march; false, with
		/// nothing taken, when the city has too few of one type.
		/// </summary>
		public bool TakeTroops(List<ArmyDesc> troops)
		{
			List<ArmyDesc> army = UserData.army_info.army;
			foreach (ArmyDesc t in troops)
			{
				ArmyDesc own = army.Find(a => a.soldier_type == t.soldier_type);
				if (t.soldier_num < 0 || own == null || own.soldier_num < t.soldier_num)
				{
					return false;
				}
			}
			foreach (ArmyDesc t in troops)
			{
				army.Find(a => a.soldier_type == t.soldier_type).soldier_num -= t.soldier_num;
			}
			return true;
		}

		/// <summary>
		/// Puts the troops of a march back into the city's army.
		/// </summary>
		public void ReturnTroops(List<ArmyDesc> troops)
		{
			foreach (ArmyDesc t in troops)
			{
				AddTroops(t.soldier_type, t.soldier_num);
			}
		}

		/// <summary>
		/// Adds number soldiers of a type to the city's army.
		/// </summary>
		public void AddTroops(int soldierType, int number)
		{
			List<ArmyDesc> army = UserData.army_info.army;
			ArmyDesc own = army.Find(a => a.soldier_type == soldierType);
			if (own == null)
			{
				own = new ArmyDesc();
				own.soldier_type = soldierType;
				army.Add(own);
			}
			own.soldier_num += number;
		}
	}
}
