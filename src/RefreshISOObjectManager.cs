/*
 * Shows the pooled city, resource, camp or monster object that BattleService reports for each tile
 * of this map in view, keyed by tile index in _dic. Each updateTilesView compares the
 * TileManager's tileListInISORect with the previous frame, removing objects for tiles that left
 * and building objects for tiles that entered. A change of the owning ISOObject's tileIndex first
 * clears everything. Tiles that stay in view are refreshed only when BattleService raises
 * ON_MAP_INFO_CHANGE with their position key. changed is set whenever a tile is added, removed or
 * refreshed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RefreshISOObjectManager : MonoBehaviour
{
    TileManager _tileManager;
    ISOObject _isoObject;
    RefreshMiracleManager _refreshMiracleManager;


    public bool changed = false;

    public bool needUpdate = true;

    List<TileVO> _visibleTileList = new List<TileVO>();
    Dictionary<int,GameObject> _dic = new Dictionary<int,GameObject>();
    int _lastK = -1;
    void Start()
    {
        _tileManager = GetComponent<TileManager>();
        _isoObject = GetComponent<ISOObject>();
        _refreshMiracleManager = GetComponent<RefreshMiracleManager>();


    }

    void Update()
    {
        if (needUpdate)
        {
             updateTilesView();
        }    
    }

    /// <summary>
    /// Falls back to RefreshMiracleManager for tiles that have no object here.
    /// </summary>
    public GameObject getISOObjectInTile(int tileIndex){
        GameObject go;

        _dic.TryGetValue(tileIndex,out go);
        if (go==null && _refreshMiracleManager != null){
            go = _refreshMiracleManager.getMiracleInTile(tileIndex);
        }
        return go;
    }

    
    public void updateTilesView()
    {            
        // 不在屏幕显示范围内的，丢弃掉并回收对象
        //第一步：更新LogicObject列表，回收无用渲染对象。
        if (_isoObject.tileIndex != _lastK)
        {
            reset();
            _lastK = _isoObject.tileIndex;

            changed = true;
        }
		// The manager's list is read directly; _visibleTileList receives a copy at the end, so the
		// next frame compares against its own snapshot.
		List<TileVO> tileList = _tileManager.tileListInISORect;
		int tileCount = _visibleTileList.Count;
        for (int i = 0; i < tileCount; i++)
        {
            TileVO tile = _visibleTileList[i];
            if (tileList.IndexOf(tile) < 0)
            {
                removeObjInTile(tile.index);

                changed = true;
            }
        }
		// 显示队列：
		tileCount = tileList.Count;		
		for (int i = 0; i < tileCount; i++)
        {
            TileVO tile = tileList[i];
            // Only tiles not shown last frame are looked up; after a reset, that is every tile in
            // view.
            if (_visibleTileList.IndexOf(tile)==-1)
            {
                refreshObjectInTile(tile);

                changed = true;
            }
        }
		_visibleTileList.Clear ();
		tileList.ForEach (p=>_visibleTileList.Add(p));
    }

    /// <summary>
    /// _visibleTileList is cleared as well, so after a kingdom switch tiles still in view are
    /// rebuilt.
    /// </summary>
    void reset()
    {
        foreach (int index in _dic.Keys)
        {
            GameObject go = _dic[index];
            ObjectPool.instance.recycleObject(go,true);
        }


        _dic = new Dictionary<int, GameObject>();
        _visibleTileList.Clear();
    }

    GameObject refreshObjectInTile(TileVO tile) {
        int k = _isoObject.tileIndex;
        // k is the owner's tileIndex, so the lookup is by kingdom plus tile coordinates.
        BattleMapInfoVO vo = BattleService.Instance.getBattleMapInfo(k, tile.indexX, tile.indexY);
        int index = tile.index;
        GameObject oldObj=null;

        _dic.TryGetValue(index, out oldObj);
        // No map info means the tile shows nothing, so any object there is recycled.
        if (vo == null) {
            removeObjInTile(index);
            return null;
        }


        GameObject newObj = null;
        // Checked in the order city, resource, camp, monster, and the first non-null part decides
        // the object. If the tile already holds an object of that type, only its data is replaced;
        // otherwise the old object is recycled and a new one is taken from the pool.
        if (vo.cityInfo != null) {
            if (oldObj!=null && oldObj.GetComponent<BattleObjectCity>()!=null){
                oldObj.GetComponent<BattleObjectCity>().data = vo.cityInfo;
            }else{
                removeObjInTile(index);
                newObj = ObjectPool.instance.getObject("BattleObjectCity");
                newObj.GetComponent<BattleObjectCity>().data = vo.cityInfo;
            }
        } else if (vo.sourceInfo != null) {
            if (oldObj!=null && oldObj.GetComponent<BattleObjectSource>()!=null){
                oldObj.GetComponent<BattleObjectSource>().data = vo.sourceInfo;
            }else{
                removeObjInTile(index);
                newObj = ObjectPool.instance.getObject("BattleObjectSource");
                newObj.GetComponent<BattleObjectSource>().data = vo.sourceInfo;
            }
        } else if (vo.campInfo!=null){
            if (oldObj!=null && oldObj.GetComponent<BattleObjectCamp>()!=null){
                oldObj.GetComponent<BattleObjectCamp>().data = vo.campInfo;
            }else{
                removeObjInTile(index);
                newObj = ObjectPool.instance.getObject("BattleObjectCamp");
                newObj.GetComponent<BattleObjectCamp>().data = vo.campInfo;
            }
        } else if (vo.monsterNode != null) {
            if (oldObj!=null && oldObj.GetComponent<BattleObjectMonster>()!=null){
                oldObj.GetComponent<BattleObjectMonster>().data = vo.monsterNode;
            }else{
                removeObjInTile(index);
                newObj = ObjectPool.instance.getObject("BattleObjectMonster");
                newObj.GetComponent<BattleObjectMonster>().data = vo.monsterNode;
            }
        }else
        {
            // Info with none of the four parts clears the tile.
            if(oldObj!=null)
				removeObjInTile(index);
        }
        if (newObj != null)
        {   
            newObj.SetActive(true);
            newObj.GetComponent<ISOObject>().tileIndex= tile.index;
            newObj.transform.parent = transform;
            newObj.transform.localPosition = tile.wroldPos;
            _dic[tile.index] = newObj;
        }

        // Null when the existing object was updated in place or when nothing is shown.
        return newObj;
    }

    void removeObjInTile(int tileIndex) {
        if (_dic.ContainsKey(tileIndex)) {
            GameObject go = _dic[tileIndex];
            ObjectPool.instance.recycleObject(go,true);
            _dic.Remove(tileIndex);
        }
    }

    # region event

    /// <summary>
    /// Registered while enabled. The listener is removed in both OnDisable and OnDestroy, each time
    /// only if a BattleService instance exists.
    /// </summary>
    void OnEnable(){
        BattleService.Instance.addEventListener("ON_MAP_INFO_CHANGE", onMapInfoChange);
    }

    void OnDisable(){
        if (BattleService.hasInstance())
        {
            BattleService.Instance.removeEventListener("ON_MAP_INFO_CHANGE", onMapInfoChange);
        }
	}
    void OnDestroy() {
        if (BattleService.hasInstance())
        {
            BattleService.Instance.removeEventListener("ON_MAP_INFO_CHANGE", onMapInfoChange);
        }
    }
    void onMapInfoChange(TEvent e) {
        // The event data is a list of position keys. Only visible tiles whose key is in it are
        // refreshed, the key being built from the owner's tileIndex and the tile's x and y.
        List<string> changes = e.data as List<string>;
        int k = GetComponent<ISOObject>().tileIndex;
        int count = _visibleTileList.Count;
        for (int i = 0; i < count; i++)
        {
            TileVO tile = _visibleTileList[i];
            string key = PositionUtil.positionToKey(k, tile.indexX, tile.indexY);

            if (changes.Contains(key) == true)
            {
                refreshObjectInTile(tile);
                changed = true;
            }
        }
    }
    # endregion
}
