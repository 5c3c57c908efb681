/*
 * Holds a kingdom number k and the x and y of a tile within it. With a null tile, the constructor
 * leaves x and y at 0, and reInit keeps their previous values.
 */
using UnityEngine;

public class TileVOWithK
{
    public int k;
    public int x;
    public int y;

    public TileVOWithK() { }

    public TileVOWithK(int k, TileVO vo)
    {
        this.k = k;
        if (vo != null)
        {
            this.x = vo.indexX;
            this.y = vo.indexY;
        }
    }

    public TileVOWithK(int k, int x, int y) {
        this.k = k;
        this.x = x;
        this.y = y;
    }

    public void reInit(int k, TileVO vo) {
        this.k = k;
        if (vo != null)
        {
            this.x = vo.indexX;
            this.y = vo.indexY;
        }
    }
    
    
}
