/*
 * Loads the miracle info panel prefab from Resources and instantiates it; `close` destroys the
 * whole panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiracleInfoView : MonoBehaviour
{

    public static MiracleInfoView create()
    {
        GameObject uiRes = (GameObject)Resources.Load<GameObject>("ui/battle/MiracleInfoView");
        return (Instantiate(uiRes) as GameObject).GetComponent<MiracleInfoView>();
    }

    public void close()
    {
        Destroy(gameObject);
    }

}
