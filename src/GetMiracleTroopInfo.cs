/*
 * Builds the troop totals for a place. It sends a request to the miracle service, merges soldier
 * counts by type from the optional main army and from every army in the list, and passes the
 * totals, hero id and hero name to the ReinforceTroopView on the same object. There are two entry
 * points, one for a given k and one for boss user data. Each one registers its listener before it
 * sends its request, and the listener is removed once the reply is handled; OnDestroy removes both
 * listeners.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using data;

public class GetMiracleTroopInfo : MonoBehaviour
{
	/// <summary>
	/// The k of the pending request; replies for any other k are ignored.
	/// </summary>
	private int _k;

	#region public function

	public void getMiracleInfo(int k)
	{
		this._k = k;
		MiracleService.Instance.addEventListener("ON_GET_MIRACLE_INFO", new Action<TEvent>(this.onGetInfo));
		MiracleService.Instance.reqMiracleInfo(k);
	}

	#endregion

	private void onGetInfo(TEvent e)
	{
		CenterData cd = e.data as CenterData;
		// Only a reply for the requested k is used; any other reply leaves the listener registered
		// so a later reply can still match.
		if (cd.position.k == this._k)
		{
			MiracleService.Instance.removeEventListener("ON_GET_MIRACLE_INFO", new Action<TEvent>(this.onGetInfo));
			Dictionary<int, int> dic = new Dictionary<int, int>();
			// main_army may be null, but army_list is read without a null check.
			if (cd.main_army != null)
			{
				cd.main_army.army_desc.ForEach(delegate(ArmyDesc q)
				{
					// Sums counts per soldier type; for example, two entries of type 3 with 10 and
					// 5 soldiers become one entry of 15.
					if (dic.ContainsKey(q.soldier_type))
					{
						dic[q.soldier_type] += q.soldier_num;
					}
					else
					{
						dic[q.soldier_type] = q.soldier_num;
					}
				});
			}
			cd.army_list.ForEach(delegate(ArmyInfo p)
			{
				p.army_desc.ForEach(delegate(ArmyDesc q)
				{
					if (dic.ContainsKey(q.soldier_type))
					{
						dic[q.soldier_type] += q.soldier_num;
					}
					else
					{
						dic[q.soldier_type] = q.soldier_num;
					}
				});
			});
			List<ArmyDesc> list = new List<ArmyDesc>();
			// The resulting list follows the dictionary's key order, not the order in which the
			// armies arrived.
			foreach (int current in dic.Keys)
			{
				ArmyDesc armyDesc = new ArmyDesc();
				armyDesc.soldier_type = current;
				armyDesc.soldier_num = dic[current];
				list.Add(armyDesc);
			}
			base.GetComponent<ReinforceTroopView>().list = list;
			base.GetComponent<ReinforceTroopView>().heroID = cd.hero_id;
			base.GetComponent<ReinforceTroopView>().heroName = cd.hero_name;
		}
	}

	private void OnDestroy()
	{
		MiracleService.Instance.removeEventListener("ON_GET_MIRACLE_INFO", new Action<TEvent>(this.onGetInfo));
		MiracleService.Instance.removeEventListener("ON_GET_BOSS_USER_DATA_SUCCESS", new Action<TEvent>(this.onGetSurviveInfo));
	}

	public void getMiracleInfoForSurvive()
	{
		MiracleService.Instance.addEventListener("ON_GET_BOSS_USER_DATA_SUCCESS", new Action<TEvent>(onGetSurviveInfo));
		MiracleService.Instance.reqGetBossUserData();
	}

	private void onGetSurviveInfo(TEvent e)
	{
		// The listener is removed straight away, so only the first boss-data reply is handled.
		MiracleService.Instance.removeEventListener("ON_GET_BOSS_USER_DATA_SUCCESS", new Action<TEvent>(this.onGetSurviveInfo));
		BossUserData cd = e.data as BossUserData;
		Dictionary<int, int> dic = new Dictionary<int, int>();
		if (cd.main_army != null)
		{
			cd.main_army.army_desc.ForEach(delegate(ArmyDesc q)
			{
				if (dic.ContainsKey(q.soldier_type))
				{
					dic[q.soldier_type] += q.soldier_num;
				}
				else
				{
					dic[q.soldier_type] = q.soldier_num;
				}
			});
		}
		cd.army_list.ForEach(delegate(ArmyInfo p)
		{
			p.army_desc.ForEach(delegate(ArmyDesc q)
			{
				if (dic.ContainsKey(q.soldier_type))
				{
					dic[q.soldier_type] += q.soldier_num;
				}
				else
				{
					dic[q.soldier_type] = q.soldier_num;
				}
			});
		});
		List<ArmyDesc> list = new List<ArmyDesc>();
		foreach (int current in dic.Keys)
		{
			ArmyDesc armyDesc = new ArmyDesc();
			armyDesc.soldier_type = current;
			armyDesc.soldier_num = dic[current];
			list.Add(armyDesc);
		}
		base.GetComponent<ReinforceTroopView>().list = list;
		base.GetComponent<ReinforceTroopView>().heroID = cd.hero_id;
		base.GetComponent<ReinforceTroopView>().heroName = cd.hero_name;
	}
}
