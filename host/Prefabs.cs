using System;
using UnityEngine;

/// <summary>
/// The parts of the game's prefabs that a placeholder can't guess, made in place of the prefab files:
/// chiefly which cell each list makes (a SimpleVList's renderPrefab). Each area registers its own in
/// Prefabs.Area.cs; Scenes.Register calls Register.
/// </summary>
public static partial class Prefabs
{
	public static void Register()
	{
		building();
		city();
		research();
		hero();
		forge();
		item();
		quest();
		alliance();
		allianceActivity();
		allianceShop();
		world();
		rally();
		mail();
		events();
		reinforce();
	}

	static partial void building();
	static partial void city();
	static partial void research();
	static partial void hero();
	static partial void forge();
	static partial void item();
	static partial void quest();
	static partial void alliance();
	static partial void allianceActivity();
	static partial void allianceShop();
	static partial void world();
	static partial void rally();
	static partial void mail();
	static partial void events();
	static partial void reinforce();

	// The list at listPath in the prefab at path (a SimpleVList, or the subclass listType) makes cells
	// carrying the ARender render.
	static void Cells(string path, string listPath, Type render, Type listType = null)
	{
		EngineLoop.AddPrefab(path, prefab =>
		{
			GameObject list = prefab.transform.Find(listPath).gameObject;
			SimpleVList vlist = listType == null ? list.GetComponent<SimpleVList>() : (SimpleVList)list.AddComponent(listType);
			vlist.renderPrefab = Resources.Load<GameObject>("cells/" + render.Name);
		});
	}
}
