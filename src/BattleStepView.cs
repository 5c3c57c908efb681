/*
 * Shows a text panel: create loads and instantiates the prefab and returns its component, callers
 * set str, and Start later copies str into the Panel/Text label.
 */
using UnityEngine;

public class BattleStepView : MonoBehaviour
{
    public string str = string.Empty;
    public static BattleStepView create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/battle/BattleStepView");
        GameObject args = Object.Instantiate(prefab) as GameObject;
        BattleStepView view = args.GetComponent<BattleStepView>();
        return view;
    }
    private void Start()
    {
        // Start runs after create has returned, so str must be set before the first frame the
        // object is active.
        this.GetTText("Panel/Text").text = str;
    }

}
