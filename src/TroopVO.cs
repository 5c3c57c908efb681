/*
 * One troop slot: count, slot id, unit type and hero flag.
 */
using UnityEngine;

public class TroopVO
{
		public int num;
		public int id = 1;
		public int type = 1;
		public bool hasHero = false;

		public TroopVO ()
		{
		}
}		
