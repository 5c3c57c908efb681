/*
 * Orders rendering across the four kingdom children. LateUpdate polls each active kingdom's
 * background and object managers for changes and marks depth dirty, and the next Update rebuilds
 * it. setDepth gathers the visible tiles of active kingdoms, sorts them back to front and hands
 * out increasing depth indexes to the background and object in each tile. Backgrounds that need
 * ordering go on the city layer, the rest on the background layer, and TileVOWithK wrappers are
 * pooled between rebuilds.
 */
using UnityEngine;
using System.Collections.Generic;

public class DepthManager : MonoBehaviour
{
    /// <summary>
    /// Filled in Start from children Kingdom0 to Kingdom3; Find must succeed for all four names or
    /// Start throws.
    /// </summary>
    private List<GameObject> _kingdoms = new List<GameObject>();

    private string battleCityLayerName = "battleCity";
    private string battleBgLayerName = "battleBg";
    void Start()
    {
        for (int i = 0; i < 4; ++i)
        {
            _kingdoms.Add((transform.Find("Kingdom" + i)).gameObject);
        }
    }
    /// <summary>
    /// Free wrappers; getTileWithK takes the last one and reinitialises it, and only allocates when
    /// the pool is empty.
    /// </summary>
    private List<TileVOWithK> tilePools = new List<TileVOWithK>();
    private TileVOWithK getTileWithK(int dex, TileVO tileVO)
    {
        if (tilePools.Count <= 0)
        {
            return new TileVOWithK(dex, tileVO);
        }
        int idx = tilePools.Count;
        TileVOWithK pro = tilePools[idx - 1];
        tilePools.RemoveAt(idx - 1);
        pro.reInit(dex, tileVO);
        return pro;
    }
    private void recycleTileWithK(TileVOWithK vo)
    {
        tilePools.Add(vo);
    }

    /// <summary>
    /// Flags are cleared after reading, so one change causes one rebuild; an inactive kingdom is
    /// skipped and keeps its flags until it is active again.
    /// </summary>
    void LateUpdate()
    {
        for (int i = 0; i < 4; ++i)
        {
            GameObject kingdom = _kingdoms[i];
            if (!kingdom.activeSelf)
            {
                continue;
            }
            RefreshBgManager refreshBgManager = kingdom.GetComponent<RefreshBgManager>();
            RefreshISOObjectManager refreshObjManager = kingdom.GetComponent<RefreshISOObjectManager>();
            if (refreshBgManager.changed || refreshObjManager.changed)
            {
                _invalidate = true;
                refreshBgManager.changed = false;
                refreshObjManager.changed = false;
            }
        }
    }
    void Update()
    {
        // Update runs before LateUpdate in a frame, so a change found in LateUpdate is applied on
        // the following frame.
        if (_invalidate)
        {
            setDepth();
        }
    }
    private List<TileVOWithK> allTiles = new List<TileVOWithK>();
    /// <summary>
    /// Starts true so the first Update builds depth without waiting for a change.
    /// </summary>
    private bool _invalidate = true;
    private void setDepth()
    {
        _invalidate = false;
        // Last rebuild's wrappers go back to the pool before new ones are taken, so steady tile
        // counts allocate nothing.
        for (int i = allTiles.Count, j = 0; j < i; ++j)
        {
            recycleTileWithK(allTiles[j]);
        }
        allTiles.Clear();
        for (int i = 0; i < 4; ++i)
        {
            GameObject kingdom = _kingdoms[i];
            if (!kingdom.activeSelf)
            {
                continue;
            }
            RefreshBgManager refreshBgManager = kingdom.GetComponent<RefreshBgManager>();
            RefreshISOObjectManager refreshObjManager = kingdom.GetComponent<RefreshISOObjectManager>();

            
            TileManager tileManager = kingdom.GetComponent<TileManager>();
            List<TileVO> tileList = tileManager.tileListInISORect;
            for (int j = tileList.Count, k = 0; k < j; ++k)
            {
                TileVO tileVO = tileList[k];
                // k is the kingdom's ISOObject tileIndex, which getKingdomByK later uses to find
                // the kingdom again.
                allTiles.Add(getTileWithK(kingdom.GetComponent<ISOObject>().tileIndex, tileVO));
            }
            

        }
        // 排序
        allTiles.Sort(sortByDepth);
        int tileCount = allTiles.Count;
        int index = 0;
        for (int i = 0; i < tileCount; ++i)
        {
            TileVOWithK item = allTiles[i];
            GameObject kd = getKingdomByK(item.k);

            RefreshBgManager etBgMgr = kd.GetComponent<RefreshBgManager>();
            RefreshISOObjectManager etObjMgr = kd.GetComponent<RefreshISOObjectManager>();
            TileManager etTileMgr = kd.GetComponent<TileManager>();
            // Local tile index, e.g. numW 512, x 3, y 2 gives 3 + 2 × 512 = 1027.
            int pos = item.x + item.y * etTileMgr.numW;
            GameObject iso = etBgMgr.getISOObjectInTile(pos);
            if (iso != null)
            {
                BattleObjectBg bg = iso.GetComponent<BattleObjectBg>();
                // Only backgrounds flagged for ordering get a depth; others keep their depth and
                // just move to the background layer.
                if (bg.data.needCalRenderOrder)
                {
                    iso.GetComponent<ISOObject>().setDepth(index);
                    // 建筑层
                    bg.spriteRender.sortingLayerName = battleCityLayerName;
                }
                else
                {
                    // 背景层
                    bg.spriteRender.sortingLayerName = battleBgLayerName;
                }
            }
            GameObject iso2 = etObjMgr.getISOObjectInTile(pos);
            if (iso2 != null)
            {
                // The object is placed one step above its tile's background, e.g. index 0 gives
                // background 0 and object 1, and the next tile starts at 2.
                ++index;
                iso2.GetComponent<ISOObject>().setDepth(index);
            }
            // The index advances for every tile, even empty ones, so depth follows the sorted
            // order.
            ++index;
        }
    }

    /// <summary>
    /// Descending by k, then y, then x, so higher values come first and get lower depth indexes,
    /// e.g. (k 0, y 5, x 1) before (k 0, y 2, x 9).
    /// </summary>
    private int sortByDepth(TileVOWithK p1, TileVOWithK p2)
    {
        if (p1 == p2)
        {
            return 0;
        }
        if (p1.k > p2.k)
        {
            return -1;
        }
        if (p1.k < p2.k)
        {
            return 1;
        }
        if (p1.y > p2.y)
        {
            return -1;
        }
        if (p1.y < p2.y)
        {
            return 1;
        }
        if (p1.x > p2.x)
        {
            return -1;
        }
        if (p1.x < p2.x)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Returns the first kingdom with that tileIndex, or null if none matches.
    /// </summary>
    private GameObject getKingdomByK(int k)
    {
        for (int i = 0; i < 4; ++i)
        {
            if (_kingdoms[i].GetComponent<ISOObject>().tileIndex == k)
            {
                return _kingdoms[i];
            }
        }
        return null;
    }
}
