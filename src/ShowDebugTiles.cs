/*
 * Shows a labelled debug object for each tile in view while show is set, and destroys them when it
 * is cleared. The objects are built once, when show turns on, from the tiles in view at that
 * moment. They do not follow later view changes until show is toggled off and on again.
 */
using UnityEngine;
using System.Collections.Generic;

/**
 * 显示地图格子
 * */
public class ShowDebugTiles : MonoBehaviour
{

    public GameObject tilePrefab;

    public bool show;

    List<GameObject> tiles;
    void Start()
    {
    }

    void showTiles()
    {
        tiles = new List<GameObject>();
        TileManager m = GetComponent<TileManager>();
        List<TileVO> list = m.getTileListInISORect(1f);
        for (int i = 0, count = list.Count; i < count; i++)
        {
            TileVO vo = list[i];
            GameObject tile = Instantiate(tilePrefab) as GameObject;
            tile.SetActive(true);
            tile.transform.parent = transform;
            tile.transform.localPosition = vo.wroldPos;
            // The label shows the tile index.
            tile.GetComponentInChildren<TextMesh>().text = vo.index.ToString();

            tiles.Add(tile);
        }
    }

    void hideTiles()
    {
        for (int i = 0; i < tiles.Count; i++)
        {
            Destroy(tiles[i]);
        }
        tiles = null;
    }
    void Update()
    {
        if (show && tiles == null)
        {
            showTiles();
        }

        if (!show && tiles != null)
        {
            hideTiles();
        }
    }
}
