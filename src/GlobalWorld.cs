/*
 * Places up to four pooled kingdom objects on the world tiles currently in view, and maps a screen
 * position to a tile inside a kingdom. Start moves the child objects Kingdom0 to Kingdom3 into a
 * pool. While needUpdate is set, each Update diffs the visible world tiles against the previous
 * frame: kingdoms whose tile left view go back to the pool, and new tiles take one from it. A
 * placed kingdom's ISOObject.tileIndex holds its world tile index. That index is also the k
 * reported by screen lookups, and _dic maps it back to the kingdom object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using data;

public class GlobalWorld : MonoBehaviour
{
    TileManager _tileManager;

    List<GameObject> _kingdoms = new List<GameObject>();
    public bool needUpdate = true;
    		
	void Start () {		
		_tileManager = GetComponent<TileManager>();
        // Expects children named Kingdom0 to Kingdom3; recycling them hides them and marks them
        // unplaced with tileIndex -1.
        for (int i = 0; i < 4; i++) {
            recycleKingdom (transform.Find ("Kingdom" + i).gameObject);
        }
    }
	
	void Update () {
        if (needUpdate) {
            updateTilesView ();
        }
    }
        

    Dictionary<int, GameObject> _dic = new Dictionary<int, GameObject>();
    List<TileVO> _visibleTileList = new List<TileVO>();

    List<TileVO> _shoudVisibleKingdomList = new List<TileVO>();
    public void updateTilesView() {


        List<TileVO> list = _tileManager.getTileListInISORect(1f);
        
        int count = list.Count;

        _shoudVisibleKingdomList.Clear();
        for (int i = 0; i < count; i++) {
            _shoudVisibleKingdomList.Add(list[i]);
        }


        // Kingdoms on tiles that left view are returned before new ones are taken, so a frame that
        // swaps tiles can reuse them at once.
        count = _visibleTileList.Count;
        for (int i = 0; i < count; i++)
        {
            TileVO tile = _visibleTileList[i];
            if (_shoudVisibleKingdomList.IndexOf(tile) == -1)
            {
                if (_dic.ContainsKey(tile.index)) {
                    recycleKingdom(_dic[tile.index]);
                    _dic.Remove(tile.index);
                }
            }
        }

        count = _shoudVisibleKingdomList.Count;
        
        _visibleTileList.Clear();


        for (int i = 0; i < count; i++)
        {
            TileVO tile = _shoudVisibleKingdomList[i];
            // Tiles that stay in view keep their kingdom untouched; only tiles new to the view
            // take an object from the pool.
            if (!_dic.ContainsKey (tile.index)) {
                GameObject kingdom = getKingdom ();
                kingdom.SetActive (true);

                kingdom.transform.parent = transform;
                kingdom.transform.localPosition = tile.wroldPos;
                // Setting tileIndex makes the kingdom's RefreshBgManager see a changed index on
                // its next update and rebuild; isSurviveBattle is set in the same step, so that
                // rebuild already uses it.
                kingdom.GetComponent<ISOObject> ().tileIndex = tile.index;
                kingdom.GetComponent<RefreshBgManager> ().isSurviveBattle = 
                    BattleService.Instance.getIsSurviveKingdom (tile.index);
                _dic [tile.index] = kingdom;
            } 

            _visibleTileList.Add(tile);
        }
    }

    GameObject getKingdom()
    {
        // Takes from the front of the pool, while recycleKingdom appends to the end.
        GameObject kindom = _kingdoms[0];
        _kingdoms.RemoveAt(0);
        return kindom;
    }

    void recycleKingdom(GameObject kingdom)
    {
        _kingdoms.Add(kingdom);
        kingdom.GetComponent<ISOObject>().tileIndex = -1;
        kingdom.SetActive(false);
    }


    public GameObject getKingdomByTile(TileVO tile) {
        GameObject kingdom = null;
        _dic.TryGetValue(tile.index, out kingdom);
        return kingdom;
    }

    public TileVOWithK getKindomTileByScreenPos(Vector3 pos) {
        GameObject kingdom = getKingdomByMousePos(pos);

        if (kingdom == null) {
            return null;
        }

        // In the second stage, the kingdom's own TileManager resolves the same screen position to
        // a tile inside that kingdom. The result pairs the kingdom's world tile index with that
        // tile's x and y, and is null when either stage misses.
        TileVO vo = getTileByMousePos(kingdom.GetComponent<TileManager>(), pos);
        if (vo != null) {
            return new TileVOWithK(kingdom.GetComponent<ISOObject>().tileIndex, vo);
        }
        return null;
    }




    GameObject getKingdomByMousePos(Vector3 pos) {
        TileVO vo = getTileByMousePos(_tileManager, pos);
        if (vo != null) {
            return GetComponent<GlobalWorld>().getKingdomByTile(vo);
        }
        return null;
    }

    TileVO getTileByMousePos(TileManager m, Vector3 pos)
    {
        Vector3 posV3 = m.isoCamera.ScreenToWorldPoint(pos);
        posV3 = m.transform.InverseTransformPoint(posV3);
        Vector3 isoPos = ISOUtil.screenToIso(posV3);
        TileVO vo = m.getTileByISOPos(isoPos);
        return vo;
    }

    private void Awake()
    {

    }

    void OnDestroy(){
    }
}
