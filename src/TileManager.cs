/*
 * Keeps a numW by numH grid of TileVO records for an isometric map and works out which of them the
 * camera can see. Awake sets fixed sizes for the CITY, KINGDOM and BATTLE types, and Start builds
 * the grid in row-major order. When autoCalculateTileListInISORect is set, a coroutine recomputes
 * the visible list every 0.1 seconds. getTileListInISORect turns the camera view into a clamped
 * iso rectangle, walks the tiles between its corner tiles, and keeps those whose screen footprint
 * overlaps the camera. The result is one shared list that is cleared and refilled on each call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TileManager : MonoBehaviour
{
    public Camera isoCamera;
    public TileManagerEnum type = TileManagerEnum.CITY;
    public int numW = 20;
    public int numH = 20;
    public float tileSize = 1f;
    public bool autoCalculateTileListInISORect = true;

    private bool _started;
    private Coroutine _cor;
    private List<TileVO> _tileList;
    private List<TileVO> _tileListInISORect = new List<TileVO>();
    private Vector3 _vec1=new Vector3();
    private Vector3 _vec2=new Vector3();
    private Rect _rect=new Rect();
    private Rect _compareRect=new Rect();

    void Awake()
    {
        if(isoCamera==null)
        {
            isoCamera = Camera.main;
        }
        // These sizes replace the inspector values: CITY 512 by 512 tiles of size 1, KINGDOM 16 by
        // 16 of 512, BATTLE 16 by 16 of 4.
        if(type==TileManagerEnum.CITY)
        {
            this.tileSize = 1f;
            this.numW = this.numH = 64*8;
        }
        else if (type == TileManagerEnum.KINGDOM)
        {
            this.tileSize = 512f;
            this.numW = this.numH = 16;
        }
        else if (type == TileManagerEnum.BATTLE)
        {
            this.tileSize = 4f;
            this.numW = this.numH = 16;
        }
    }
    void Start()
    {
        CreateTiles();
        if (autoCalculateTileListInISORect)
        {
            this._cor = StartCoroutine(refreshTileListInISORect());
        }
        this._started = true;
    }
    void OnEnable()
    {
        // Only acts after Start has built the tiles. Any earlier refresh coroutine is stopped
        // first, so re-enabling does not leave two loops running.
        if(this._started)
        {
            if (this._cor != null)
                StopCoroutine(_cor);
            if (autoCalculateTileListInISORect)
            {
                this._cor = StartCoroutine(refreshTileListInISORect());
            }
        }
    }
    private IEnumerator refreshTileListInISORect()
    {
        while(true)
        {
            this.getTileListInISORect();
            yield return new WaitForSeconds(0.1f);
        }
    }
    public List<TileVO> getTileList()
    {
        return this._tileList;
    }
    void CreateTiles()
    {
        this._tileList = new List<TileVO>();
        for (var j = 0; j < this.numH; j++)
        {
            for (var i = 0; i < this.numW; i++)
            {
                var tileVO = new TileVO();
                // Row-major index. Example: numW 16, i 3, j 2 gives 35, with isoPosition
                // (3*tileSize, 0, 2*tileSize).
                tileVO.index = j * this.numW + i;
                tileVO.size = tileSize;
                tileVO.indexX = i;
                tileVO.indexY = j;
                var isoPos = new Vector3(i * this.tileSize, 0, j * this.tileSize);
                tileVO.isoPosition = isoPos;
                this._tileList.Add(tileVO);
            }
        }
    }
    public List<TileVO> tileListInISORect
    {
        get{
            return _tileListInISORect;
        }
    }
    public List<TileVO> getTileListInISORect(float rectMultiple = 1f)
    {
        Camera cam = this.isoCamera;
        Rect isoRtect = getCameraISORect(cam, rectMultiple);
        this._tileListInISORect.Clear();
        // A view wholly off the map clamps to zero size and returns the emptied list.
        if (isoRtect.width <= 0f || isoRtect.height <= 0f)
            return this._tileListInISORect;
        _vec1.x = isoRtect.x;
        _vec1.y = 0;
        _vec1.z = isoRtect.y;
        var leftTile = this.getTileByISOPos(_vec1);
        // A corner outside the grid falls back to the first tile here and the last tile below.
        if(leftTile==null)
        {
            leftTile = this.getTileByIndex(0);
        }

        _vec2.x = isoRtect.x + isoRtect.width;
        _vec2.y = 0;
        _vec2.z = isoRtect.y + isoRtect.height;
        var rightTile = this.getTileByISOPos(_vec2);
        if(rightTile==null)
        {
            rightTile = this.getTileByIndex((this.numH)*(this.numW) - 1);
        }

        Vector3 pos = cam.transform.position;
        float worldHeight = cam.orthographicSize * 2f;
        float worldWidth = worldHeight * cam.aspect;
        // Camera's visible world rectangle, built from orthographicSize and aspect around its
        // position.
        this._rect.Set(pos.x-worldWidth/2f,pos.y-worldHeight/2f,worldWidth,worldHeight);
        // The map origin in world space, added to each tile's screen position before the overlap
        // test.
        var mapPos = this.transform.TransformPoint(Vector3.zero);

        // Walks the rows and columns between the two corner tiles, stepping a whole row with numW.
        for (var j = 0; j <= (rightTile.indexY - leftTile.indexY); j++)
        {
            for (var i = 0; i <= (rightTile.indexX - leftTile.indexX); i++)
            {
                var tileVO = this.getTileByIndex(leftTile.index + j * this.numW + i);
                if (isInScreenRect(tileVO, this._rect, mapPos))
                {
                    // Linear IndexOf check keeps each tile in the list once.
                    if (this._tileListInISORect.IndexOf(tileVO) == -1)
                    {
                        this._tileListInISORect.Add(tileVO);
                    }
                }

            }
        }
        return this._tileListInISORect;
    }
    private bool isInScreenRect(TileVO tile, Rect worldRect,Vector3 offset)
    {
        // A tile of side d spans x-z from -d to d and screen y from 0 to d, so the compare rect is
        // its diamond's bounding box: width 2d, height d.
        Vector3 worldPos = tile.wroldPos +offset;
        float d = this.tileSize;
        this._compareRect.Set(worldPos.x-d,worldPos.y,d*2f,d);
        if(this._compareRect.Overlaps(worldRect))
            return true;
        return false;
    }
    Vector3 sv1=new Vector3();
    Vector3 sv2=new Vector3();
    Vector3 sv3=new Vector3();
    Vector3 sv4=new Vector3();
    private Rect rect=new Rect();
    private Rect getCameraISORect(Camera cam, float rectMultiple)
    {
        // The camera view is scaled by rectMultiple, taken relative to this map's position, and
        // its four corners are mapped to iso space.
        float h = cam.orthographicSize * 2 * rectMultiple;
        float w = cam.aspect * h;
        var screenPos = this.transform.position;
        Vector3 worldPos = cam.transform.position - screenPos;
        worldPos.z = 0;

        sv1.Set(worldPos.x - w / 2, worldPos.y - h / 2, 0);
        sv2.Set(worldPos.x - w / 2, worldPos.y + h / 2, 0);
        sv3.Set(worldPos.x + w / 2, worldPos.y - h / 2, 0);
        sv4.Set(worldPos.x + w / 2, worldPos.y + h / 2, 0);

        var bottomLeft = ISOUtil.screenToIso(sv1);
        var topLeft = ISOUtil.screenToIso(sv2);
        var bottomRight = ISOUtil.screenToIso(sv3);
        var topRight = ISOUtil.screenToIso(sv4);
        float boundWidth = topRight.x - bottomLeft.x;
        float boundHeight = topLeft.z - bottomRight.z;
        // The bound sits a hair inside the map so the far corner lands in the last tile; tileSize
        // 4 and numW 16 give 63.996, which is column 15.
        float mapBoundWidth = tileSize * numW - tileSize * 0.001f;
        float mapBoundHeight = tileSize * numH - tileSize * 0.001f;
        rect.x = bottomLeft.x;
        rect.y = bottomRight.z;
        rect.width = boundWidth;
        rect.height = boundHeight;
        // A negative origin shrinks the size by the overhang before the origin is clamped to 0, so
        // the far edge stays where it was.
        if (rect.x < 0)
        {
            rect.width += rect.x;
        }
        if (rect.y < 0)
        {
            rect.height += rect.y;
        }
        rect.x = Mathf.Clamp(rect.x, 0, mapBoundWidth);
        rect.y = Mathf.Clamp(rect.y, 0, mapBoundHeight);
        if (rect.xMax > mapBoundWidth)
        {
            rect.width -= rect.xMax - mapBoundWidth;
        }
        if (rect.yMax > mapBoundHeight)
        {
            rect.height -= rect.yMax - mapBoundHeight;
        }
        return rect;
    }
    public TileVO getTileByISOPos(Vector3 pos)
    {
        // The int cast truncates toward zero, so a small negative coordinate such as -0.5 still
        // maps to column or row 0.
        int col = (int)(pos.x / this.tileSize);
        int row = (int)(pos.z / this.tileSize);
        if(col>=numW||row>=numH||col<0||row<0)
        {
            return null;
        }
        var dex = row * this.numW + col;
        var tileVO = this.getTileByIndex(dex);
        return tileVO;
    }
    public Vector3 getISOPosByTileIndex(int dex)
    {
        // Inverse of the row-major index: dex 35 with numW 16 gives row 2, col 3.
        int row = dex / this.numW;
        int col = dex - row * this.numW;
        return new Vector3(col * this.tileSize, 0, row * this.tileSize);
    }
    public TileVO getTileByIndex(int dex)
    {
        // Builds the grid on demand when called before Start.
        if (this._tileList == null)
            CreateTiles();
        if (dex >= 0 && dex < this._tileList.Count)
        {
            return this._tileList[dex];
        }
        return null;
    }
    public TileVO getTileByXY(int x,int y)
    {
        int dex = y * this.numW + x;
        return this.getTileByIndex(dex);
    }
}
