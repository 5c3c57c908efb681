/*
 * Converts positions given as k, x and y between several forms: a readable "K: X: Y:" label, an
 * underscore-joined key string, and the data.Position and TileVOWithK types. positionToKey and
 * strToTileWithK are inverses, so a key built as "3_10_-4" parses back to k 3, x 10 and y -4, the
 * minus sign surviving because only underscores split.
 */
using UnityEngine;
using System;


public class PositionUtil  {
    static char underlineChar = '_';
    public PositionUtil()
    {
    }
    static private string underline = "_";

    static private string Ks = "K:";
    static private string Xs = " X:";
    static private string Ys = " Y:";

    public static string getStr(data.Position pos)
    {
        return getStr(pos.k, pos.x, pos.y);
    }
    public static string getStr(ISOBgVO pos)
    {
        return getStr(pos.k,pos.x,pos.y);
    }

    public static string getStr(TileVOWithK pos)
    {
        return getStr(pos.k, pos.x, pos.y);
    }

    public static string getStr(int k,int x,int y)
    {
        // Example: k 2, x 15, y 7 gives "K:2 X:15 Y:7"; the leading spaces in Xs and Ys separate
        // the parts.
        return Ks + k + Xs + x + Ys + y;
    }

	public static string positionToKey(data.Position p)
	{
		return positionToKey (p.k, p.x, p.y);
	}

	public static string positionToKey(int k, int x, int y)
	{
		return k + underline + x + underline + y;
	}
    public static TileVOWithK strToTileWithK(string s)
    {
        // Expects the k_x_y form: fewer than three parts throws on indexing, a non-numeric part
        // throws in int.Parse, and extra parts are ignored.
        string[] ss = s.Split(underlineChar);
        TileVOWithK tile = new TileVOWithK();
        tile.k= int.Parse(ss[0]);
        tile.x = int.Parse(ss[1]);
        tile.y= int.Parse(ss[2]);
        return tile;
    }

    public static TileVOWithK posToTileWithK(data.Position p)
    {
        TileVOWithK tile = new TileVOWithK();
        tile.k = p.k;
        tile.x = p.x;
        tile.y = p.y;
        return tile;
    }

    public static data.Position tileWithKToPos(TileVOWithK p)
    {
        data.Position tile = new data.Position();
        tile.k = p.k;
        tile.x = p.x;
        tile.y = p.y;
        return tile;
    }

    public static bool isPositionTheSame(data.Position p1, data.Position p2)
    {
        // A null on either side counts as different, even when both are null.
        if ((p1 == null) || (p2 == null))
        {
            return false;
        }
        else 
        {
            if ((p1.k == p2.k)
                && (p1.x == p2.x)
                && (p1.y == p2.y))
            {
                return true;
            }
            else 
            {
                return false;
            }
        }
    }
}
