/*
 * Holds the mass currently being set up or viewed and derives its time and capacity figures.
 * Callers assign the public fields on the lazily created singleton, and the getters read massInfo
 * together with the server clock and the union member list.
 */
using UnityEngine;
using data;

public class MassSession
{

	private static MassSession _instance;
	
	public int targetID;
	public int massTimeDex;
	public Position targetPos;
	public UnionAttack massInfo;

	public static MassSession instance
	{
		get
		{
			if(_instance == null)
				_instance = new MassSession();
			return _instance;
		}
	}
	
	/// <summary>
	/// Adds soldier_num across all joined armies, and adds the main army only for attack masses.
	/// Example: joins of 100 and 50 with a main army of 200 give 350 for an attack mass and 150 for
	/// a defence mass.
	/// </summary>
	private int massedNum
	{
		get
		{
			if(massInfo == null)
				return 0;
			
			int massedNum = 0;
			
			var m = massInfo;
			foreach(var p in m.add_army){
				p.army_list.ForEach((ArmyDesc p1)=>{
					massedNum += p1.soldier_num;
				});
			}
			
			if(isAtkMass)
			{
				m.main_army.army_list.ForEach((ArmyDesc p)=>{
					massedNum += p.soldier_num;
				});
			}
			return massedNum;
		}
	}

	/// <summary>
	/// Maps indexes 1 to 5 to seconds; any other value falls back to 300.
	/// </summary>
	public int massTime
	{
		get
		{
			if(massTimeDex == 1)
				return 5*60;
			else if(massTimeDex == 2)
				return 15*60;
			else if(massTimeDex == 3)
				return 30*60;
			else if(massTimeDex == 4)
				return 60*60;
			else if(massTimeDex == 5)
				return 8*60*60;
			return 5*60;
		}
	}
	
	public int massLeftTime
	{
		get
		{
			if(massInfo != null)
			{
				// Clamped at 0, so an expired mass reports no time left instead of a negative
				// value.
				var left = Mathf.Max(0, massInfo.duration - (LoginService.Instance.serverTime - (int)massInfo.start_time));
				return left;
			}
			return 0;
		}
	}
	
	public int CDCLeftArmyNum
	{
		get
		{
			if(massInfo == null)
				return 0;
			
			return massInfo.max_army - massedNum;
		}
	}
	
	private bool isAtkMass
	{
		get
		{
			var vo = massInfo;
			if(vo == null)
				return false;
			return LoginService.Instance.loginInfo.union_data.user_list.Find((DBUnionUser p)=>{return p.user_id == vo.create_user;}) != null;
		}
	}
}
