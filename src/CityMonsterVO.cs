/*
 * One city monster config row, indexed by position and group.
 */
using UnityEngine;

public class CityMonsterVO {
	public int id;
	public int monsterID;
	public int pos;
	public int group;
}
