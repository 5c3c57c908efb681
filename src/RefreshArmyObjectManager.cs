/*
 * Keeps one pooled BattleObjectArmy child per entry in BattleService.armyInfoList, matched by the
 * string index. Start subscribes to ON_BATTLE_OBJECT_ARMY_CHANGE and syncs once; each sync
 * recycles objects whose index has left the list, then updates data on matching objects and takes
 * new ones from ObjectPool for the rest. checkHitObject and checkHitArmyObject2D ray-cast from the
 * mouse position to tell whether an army was hit, checkHitObject also accepting a city in its 2D
 * pass, and optionally forward the click.
 */
using UnityEngine;
using System.Collections.Generic;
using data;

public class RefreshArmyObjectManager : MonoBehaviour
{
    private List<GameObject> _armyObjectList = new List<GameObject>();

    // Use this for initialization
    void Start()
    {
        BattleService.Instance.addEventListener("ON_BATTLE_OBJECT_ARMY_CHANGE", onArmayInfoChange);
        // Called with null for the first sync; the handler does not read its argument.
        onArmayInfoChange(null);
    }

    private void onArmayInfoChange(TEvent e)
    {
        List<ArmyShowInfo> list = BattleService.Instance.armyInfoList;
        int listLen = list.Count;
        int len = _armyObjectList.Count;
        // Removals are collected first and applied afterwards, because removeArmyObj edits
        // _armyObjectList and removing inside the index loop would skip entries.
        List<GameObject> remove = new List<GameObject>();
        for (int i = 0; i < len; ++i)
        {
            string dex = _armyObjectList[i].GetComponent<BattleObjectArmy>().data.index;
            ArmyShowInfo info = getArmyInfoByDex(dex);
            if (info == null)
            {
                remove.Add(_armyObjectList[i]);
            }
        }

        int removeLen = remove.Count;
        for (int i = 0; i < removeLen; ++i)
        {
            removeArmyObj(remove[i]);
        }


        for (int i = 0; i < listLen; ++i)
        {
            // Objects added earlier in this loop are searched too, so two entries with the same
            // index share one object and the later entry's data wins.
            GameObject go = getArmyObjectByDex(list[i].index);
            if (go != null)
            {
                go.GetComponent<BattleObjectArmy>().data = list[i];
            }
            else
            {
                // 处理数据上改变的情况
                for (int j = 0; j < 1; ++j)
                {
                    GameObject node = ObjectPool.instance.getObject("BattleObjectArmy");
                    node.SetActive(true);
                    node.GetComponent<BattleObjectArmy>().data = list[i];
                    // Parenting to this transform makes the pooled object a child of the manager.
                    node.transform.parent = transform;
                    _armyObjectList.Add(node);
                }
            }                     
        }
    }
    /// <summary>
    /// Linear scan, so a full sync costs list length times object count comparisons.
    /// </summary>
    private ArmyShowInfo getArmyInfoByDex(string index)
    {
        List<ArmyShowInfo> list = BattleService.Instance.armyInfoList;
        int len = list.Count;
        for (int i = 0; i < len; ++i)
        {
            if (list[i].index == index)
            {
                return list[i];
            }
        }
        return null;
    }
    public GameObject getArmyObjectByDex(string index)
    {
        int len = _armyObjectList.Count;
        for (int i = 0; i < len; ++i)
        {
            GameObject node = _armyObjectList[i];
            if (node.GetComponent<BattleObjectArmy>().data.index == index)
            {
                return node;
            }
        }
        return null;
    }
    void OnDestroy()
    {
        if (BattleService.hasInstance())
        {
            BattleService.Instance.removeEventListener("ON_BATTLE_OBJECT_ARMY_CHANGE", onArmayInfoChange);
        }
    }

    private void removeArmyObj(GameObject obj)
    {
        // Removed from the list before onRemoved and recycling, so the list never holds a pooled
        // object.
        _armyObjectList.Remove(obj);
        if (obj.GetComponent<BattleObjectArmy>() != null)
        {
            obj.GetComponent<BattleObjectArmy>().onRemoved();
        }
        ObjectPool.instance.recycleObject(obj, true);
    }

    /// <summary>
    /// Tests 3D colliders on the battleArmy layer first, then the 2D ray intersection for
    /// battleArmy or battleCity. It returns true on a hit even when handleClick is false, so
    /// callers can check a hit without triggering it; a forwarded click passes null as the tile.
    /// </summary>
    public bool checkHitObject(Camera cam, bool handleClick)
    {
        Ray ray = cam.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit = new RaycastHit();
        // The return value is unused; on a miss hit stays default and its collider is null.
        Physics.Raycast(ray, out hit);

        if (hit.collider != null)
        {
            if (LayerMask.LayerToName(hit.collider.gameObject.layer) == "battleArmy")
            {
                if (handleClick)
                {
                    hit.collider.gameObject.GetComponentInParent<ISOObject>().onTouchClick(null);
                }
                return true;
            }
        }

        RaycastHit2D hitInfo = Physics2D.GetRayIntersection(ray);
        if (hitInfo.collider != null)
        {
            if (hitInfo.collider.gameObject.layer == LayerMask.NameToLayer("battleArmy")
                || hitInfo.collider.gameObject.layer == LayerMask.NameToLayer("battleCity"))
            {
                if (handleClick)
                {
                    hitInfo.collider.gameObject.GetComponentInParent<ISOObject>().onTouchClick(null);
                }
                return true;
            }
    
        }
        return false;
    }
    // 2D硬件建不支持，只能用射线了，比如木盾手的问题
    public bool checkHitArmyObject2D(Camera cam, bool handleClick)
    {
        // Only 2D colliders on battleArmy count, and the click goes to BattleObjectArmy instead of
        // ISOObject.
        Ray ray = cam.ScreenPointToRay(Input.mousePosition);
        RaycastHit2D hit = Physics2D.GetRayIntersection(ray);

        if (hit.collider != null)
        {
            if (LayerMask.LayerToName(hit.collider.gameObject.layer) == "battleArmy")
            {
                if (handleClick)
                {
                    hit.collider.gameObject.GetComponentInParent<BattleObjectArmy>().onTouchClick(null);
                }
                return true;
            }
        }
        return false;
    }

}
