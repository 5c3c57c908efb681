/*
 * Base component for anything placed on a map tile, with empty virtual hooks for clicks and depth.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/**
 * 在地表上显示的东西
 * */
public class ISOObject : MonoBehaviour
{
	
    /**
     * 加到的城市或世界上 格子编号
     * */
    public int tileIndex = -1;


    public virtual void onTouchClick(TileVOWithK vo)
    {
    }
	
    public virtual void setDepth(int depth)
    {

    }

}
