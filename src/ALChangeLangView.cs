/*
 * Instantiates the ALChangeLangView prefab from Resources and returns its component; Start does no
 * setup on the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ALChangeLangView : MonoBehaviour
{
    public ALChangeLangView()
    {
        
    }

    public static ALChangeLangView create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/alliance/alliancemanage/ALChangeLangView");
        GameObject thisGo = Instantiate(prefab) as GameObject;
        return thisGo.GetComponent<ALChangeLangView>();
    }

    void Start()
    {
    }
}
