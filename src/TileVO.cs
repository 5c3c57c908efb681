using UnityEngine;
//there can be two kinds of tiles 
// the iso tiles on the screen
// the tile info in the map



public class TileVO
{
    public int index;
    public int indexX;
    public int indexY;
    public float size;
    public Vector3 isoPosition;

    /// <summary>
    /// Recomputed from isoPosition on every read, with no caching.
    /// </summary>
    public Vector3 wroldPos
    {
        get
        {
            return ISOUtil.isoToScreen(this.isoPosition);
        }
    }

    /// <summary>
    /// Copies by value; Vector3 is a struct, so the clone shares nothing with the source.
    /// </summary>
    public TileVO clone()
    {
        var tileVO = new TileVO();
        tileVO.index = this.index;
        tileVO.indexX = this.indexX;
        tileVO.indexY = this.indexY;
        tileVO.size = this.size;
        tileVO.isoPosition = this.isoPosition;
        return tileVO;
    }
}
