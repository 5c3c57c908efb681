/*
 * Centers the map on a tile directly when BattleScene is loaded; otherwise it stores the tile in
 * MoveToTile.pos for the scene to read after loading.
 */
using UnityEngine;
using data;

class MoveToTileCommand:ACommand
{
	public MoveToTileCommand()
	{
	}
	
	public override void excute(object param = null)
	{
		Position p = param as Position;
		
		if(Application.loadedLevelName == "BattleScene")
		{
			GameObject battlefield = GameObject.FindGameObjectWithTag("GlobalWorld");
			if(battlefield != null)
			{
				battlefield.GetComponent<CenterATile>().center(p);
			}
		}
		else
		{
			MoveToTile.pos = p;
			LoadLevelView.show("BattleScene");
		}
	}
}
