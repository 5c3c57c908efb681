/*
 * x and y counts, frame totals and durations for the idle, attack and death animations of one
 * resID.
 */
using UnityEngine;

public class MonsterAniVO {
	public int numW_idel;
	public int numH_idel;
	public int duration_idel;
	public int totalNum_idel;
	public int numW_atk;
	public int numH_atk;
	public int duration_atk;
	public int totalNum_atk;
	public int numW_die;
	public int numH_die;
	public int duration_die;
	public int totalNum_die;
	public int resID;

	public MonsterAniVO () {
	}
}
