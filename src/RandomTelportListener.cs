/*
 * Reacts to the ON_RANDOM_TELPORT battle event: moves the view to the user's new position, closes
 * popups, delays the user's city showing and spawns a teleport effect where it stands, then half a
 * second later forces a map info request. Helpers find the kingdom whose tileIndex equals the
 * position's k and look up the city or tile at the local index x + y × 512.
 */
using UnityEngine;
using data;

public class RandomTelportListener : MonoBehaviour
{

    public GameObject effectPrefab;
    // Use this for initialization
    void Start()
    {
        BattleService.Instance.addEventListener("ON_RANDOM_TELPORT", onTelPort);
    }

    private void onTelPort(TEvent e)
    {
        // The move runs before the city lookup, which depends on the view already being at the new
        // position.
        new MoveToTileCommand().excute(LoginService.Instance.userPosition);
        new DestroyAllPopupViewsCommand().excute(null);

        // 此时城池已经实际移动到了下一个位置了
        BattleObjectCity city = getCityByPos(LoginService.Instance.userPosition);
        if (city != null)
        {
            city.setVisibleAfter(2);

            // 生成传送门
            GameObject door = Instantiate(effectPrefab) as GameObject;
            // The effect shares the city's parent and local position, so it appears exactly on the
            // city.
            door.transform.SetParent(city.transform.parent);
            door.transform.localPosition = city.transform.localPosition;
        }

        // Invoke by name, so renaming reqMapInfo breaks the delayed call silently.
        Invoke("reqMapInfo", 0.5f);

    }
    private void reqMapInfo()
    {
        GameObject.FindGameObjectWithTag("GlobalWorld").GetComponent<ReqMapInfoManager>().foreceReq = true;
    }
    void OnDestroy()
    {
        // hasInstance is checked first so teardown does not go through Instance when no
        // BattleService exists.
        if (BattleService.hasInstance())
        {
            BattleService.Instance.removeEventListener("ON_RANDOM_TELPORT", onTelPort);
        }
    }

    private GameObject getKingdomByPos(Position pos)
    {
        GameObject kingdom = null;
        Transform kingdomNode = GameObject.FindGameObjectWithTag("GlobalWorld").transform;
        for (int i = 0; i < 4; ++i)
        {
            // Finds the same child twice; returns null when no kingdom's tileIndex equals pos.k.
            if ((kingdomNode.Find("Kingdom" + i)).GetComponent<ISOObject>().tileIndex == pos.k)
            {
                kingdom = ((kingdomNode.Find("Kingdom" + i)).gameObject);
                break;
            }
        }
        return kingdom;
    }

    private BattleObjectCity getCityByPos(Position pos)
    {
        GameObject kingdom = getKingdomByPos(pos);
        if (kingdom == null)
        {
            return null;
        }
        // 去掉偏移
        int spos = pos.x + pos.y * 512;
        GameObject iso = kingdom.GetComponent<RefreshISOObjectManager>().getISOObjectInTile(spos);
        if (iso != null)
        {
            return iso.GetComponent<BattleObjectCity>();
        }
        return null;
    }

    private TileVO getTileByPos(Position pos)
    {
        GameObject kingdom = getKingdomByPos(pos);
        if (kingdom == null)
        {
            return null;
        }
        // 去掉偏移
        int spos = pos.x + pos.y * 512;
        return kingdom.GetComponent<TileManager>().getTileByIndex(spos);
    }
}
