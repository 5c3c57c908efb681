/*
 * Loads the comma-separated conf/map text on first use and returns the integer background ID
 * stored at a given index, wrapping indices past the end.
 */
using UnityEngine;

public class BattleBgProxy 
{
    private static BattleBgProxy _instance;
    public BattleBgProxy()
    {
        var asset = Resources.Load<TextAsset>("conf/map");
        _arr = asset.text.Split(',');
        _arrLen = _arr.Length;
    }

    public static BattleBgProxy instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = new BattleBgProxy();
            }
            return _instance;
        }
    }

    private int _arrLen;
    private string[] _arr;

    public int getBgIDByIndex(int dex)
    {
        if(dex >= _arrLen)
        {
            // Works like a modulo: with 10 entries, index 23 becomes 23 - 2*10 = 3.
            dex -= (dex/_arrLen)*_arrLen;
        }
        return int.Parse(_arr[dex]);
    }
}
