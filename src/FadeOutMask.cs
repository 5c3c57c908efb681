/*
 * Makes a covering tile visible at start and hides it 0.35 seconds after the battle service
 * reports a world map change; OnDestroy removes the listener that Start added, but only while the
 * service instance still exists.
 */
using System;
using UnityEngine;
using data;

public class FadeOutMask : MonoBehaviour
{
	public GameObject tilePrefab;

	public FadeOutMask()
	{
	}

	private void Start()
	{
		base.transform.Find("FadeOutTile").gameObject.SetActive(true);
		BattleService.Instance.addEventListener("ON_WORLD_MAP_CHANGE", new Action<TEvent>(this.onWorldMapChange));
	}

	private void onWorldMapChange(TEvent e)
	{
		base.Invoke("hide", 0.35f);
	}

	private void hide()
	{
		base.transform.Find("FadeOutTile").gameObject.SetActive(false);
	}

	private void OnDestroy()
	{
		if (BattleService.hasInstance())
		{
			BattleService.Instance.removeEventListener("ON_WORLD_MAP_CHANGE", new Action<TEvent>(this.onWorldMapChange));
		}
	}
}
