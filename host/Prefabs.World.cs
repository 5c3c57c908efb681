/*
 * Hands Cells, for each battle, radar and map-mark list, the prefab path, the list's path inside
 * it and its render type.
 */
using System;
using UnityEngine;

public static partial class Prefabs
{
	// The lists of the world-map and battle screens.
	static partial void world()
	{
		Cells("ui/battle/BattleTroopView", "Panel/mask/list", typeof(BattleTroopRender));
		Cells("ui/battle/BattleSlavedHerosView", "Panel/mask/list", typeof(BattleSlavedHeroRender));
		Cells("ui/radar/RadarView", "Mask/List", typeof(RadarRender));
		// MapMarkView holds four lists, mask0 to mask3.
		for (int i = 0; i < 4; i++)
		{
			Cells("ui/mapmark/MapMarkView", "Panel/mask" + i + "/list", typeof(MapMarkRender));
		}
	}
}
