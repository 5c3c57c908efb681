/*
 * Keeps one pooled background object for each tile of this map that is in view, and rebuilds them
 * all when the owning ISOObject's tileIndex changes. Each updateTilesView diffs the current tile
 * list against the previous frame. Objects for tiles that left view go back to ObjectPool, and
 * their ISOBgVO data goes into a local pool. Tiles new to the view get an ISOBgVO from that pool
 * and a pooled object chosen by bgType and isSurviveBattle. changed is set whenever anything is
 * added or removed and is never cleared here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RefreshBgManager : MonoBehaviour
{
    TileManager _tileManager;
    ISOObject _isoObject;
    public BgTypeEnum bgType;
    public bool isSurviveBattle = false;
    public bool changed = false;


    public bool needUpdate = true;

    List<TileVO> _visibleTileList = new List<TileVO>();
    Dictionary<int, GameObject> _dic = new Dictionary<int, GameObject>();
    int _lastK = -1;
    void Start()
    {
        _tileManager = GetComponent<TileManager>();
        _isoObject = GetComponent<ISOObject>();
    }

    void Update()
    {
        if (needUpdate) {
            updateTilesView ();
        }

    }

    /// <summary>
    /// Null when no object is shown for that tile.
    /// </summary>
    public GameObject getISOObjectInTile(int tileIndex){
        GameObject go;

        _dic.TryGetValue(tileIndex,out go);

        return go;
    }


    List<TileVO> shouldVisibleTileList = new List<TileVO>();
    List<ISOBgVO> tilePools = new List<ISOBgVO>();
    public void updateTilesView()
    {        

        // 不在屏幕显示范围内的，丢弃掉并回收对象
        //第一步：更新LogicObject列表，回收无用渲染对象。
        if (_isoObject.tileIndex != _lastK)
        {
            // A new tileIndex means this map now stands for a different place. Every shown object
            // is dropped and the diff starts from empty, so all tiles in view are created again.
            reset();
            _lastK = _isoObject.tileIndex;

            changed = true;
        }
        List<TileVO> list = _tileManager.getTileListInISORect(1f);

        int count = list.Count;
        
        shouldVisibleTileList.Clear();
        
		int firstTileIndex = 262144;//最小的index 用于确定起点位置

        for (int i = 0; i < count; i++)
        {
            TileVO tile = list[i];            
            shouldVisibleTileList.Add(tile);

            if (tile.index <= firstTileIndex) {
                firstTileIndex = tile.index;
            }

        }

        count = _visibleTileList.Count;
        for (int j = 0; j < count; j++)
        {
            TileVO tile = _visibleTileList[j];

            if (shouldVisibleTileList.IndexOf(tile) == -1)
            {
                if (_dic.ContainsKey(tile.index))
                {
                    GameObject go = _dic[tile.index];

                    BattleObjectBg bg = go.GetComponent<BattleObjectBg>();
                    recycleISOBgVO(bg.data);
                    bg.data = null;

                    ObjectPool.instance.recycleObject(go, true);
                    _dic.Remove(tile.index);

                    changed = true;
                }
            }
        }

// 显示队列：
        count = shouldVisibleTileList.Count;
		
        _visibleTileList.Clear();
  





        // The owner's tileIndex is stored as k on each new ISOBgVO; world backgrounds overwrite it
        // in showObject.
        int k = GetComponent<ISOObject>().tileIndex;

        for (int i = 0; i < count; i++)
        {
            GameObject go = null;
            TileVO tile = shouldVisibleTileList[i];
            // Tiles already in _dic keep their object; only tiles new to the view are built.
            if (!_dic.ContainsKey(tile.index))
            {
                ISOBgVO vo = getISOBgVO(tile.index, k, tile.indexX, tile.indexY);
                go = showObject(vo);
                if (go != null)
                {
                    go.GetComponent<ISOObject>().tileIndex = tile.index;
                    go.transform.parent = this.transform;

                    go.transform.localPosition = tile.wroldPos;
                    _dic[tile.index] = go;

                    go.SetActive(true);
                }

                changed = true;

            }


            _visibleTileList.Add(tile);
        }
    }


    ISOBgVO getISOBgVO(int tileDex, int k, int x, int y)
    {
        ISOBgVO vo;
        // Reuses the most recently recycled instance, taken from the end of the list; tileIndex,
        // k, x and y are then overwritten.
        if (tilePools.Count <= 0)
        {
            vo = new ISOBgVO();
        }
        else
        {
            int tmpCount = tilePools.Count;
            vo = tilePools[tmpCount-1];
            tilePools.RemoveAt(tmpCount-1);
        }
        vo.tileIndex = tileDex;
        vo.k = k;
        vo.x = x;
        vo.y = y;
        return vo;       
    }

    void recycleISOBgVO(ISOBgVO vo) {
        tilePools.Add(vo);
    }

    /**
     * 创建BattleObjectBg或WorldObjectBg
     * */
    GameObject showObject(ISOBgVO vo)
    {
        if (vo != null)
        {
            GameObject go=null;
            // The survive prefab is chosen only when an object is created. A later change to
            // isSurviveBattle therefore shows only on tiles that come into view or after a reset.
            if (bgType == BgTypeEnum.Battle)
            {
                if (isSurviveBattle == false)
                {
					go = ObjectPool.instance.getObject("BattleObjectBg");
                } 
                else {
					go = ObjectPool.instance.getObject("BattleObjectBgForSurvive");
                }

            }
            else
            {
				go = ObjectPool.instance.getObject("WorldObjectBg");
				// For world backgrounds, k becomes the tile index itself instead of the owner's
				// index.
				vo.k = vo.tileIndex;
            }
            // Every prefab choice is read through the BattleObjectBg component.
            go.GetComponent<BattleObjectBg>().data = vo;
            
            return go;

        }
        return null;
    }

    void reset()
    {
        // Each shown object goes back to ObjectPool; a new dictionary replaces the old one after
        // the loop.
        foreach (int index in _dic.Keys)
        {
            GameObject go = _dic[index];
            ObjectPool.instance.recycleObject(go,true);
        }
       
        _dic = new Dictionary<int, GameObject>();
        _visibleTileList.Clear();
    }


}
