/*
 * Shows every drop item of a battle source in a list; the caller must set `data` before `Start`
 * runs. The material button opens a quick-buy view for a gem chest id read from the param config,
 * then closes this view.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class MonsterDropDetailView : MonoBehaviour
{
    public BattleSourceVO data;

    public static MonsterDropDetailView create()
    {
        GameObject uiRes = (GameObject)Resources.Load<GameObject>("ui/battle/MonsterDropDetailView");
        return (Instantiate(uiRes) as GameObject).GetComponent<MonsterDropDetailView>();
    }

    void Start()
    {
        transform.Find("Panel/mask/list").GetComponent<SimpleVList>().dataProvider = DataProviderUtil.getDataProvier(data.dropItemsAll);
    }

    public void close()
    {
        Destroy(gameObject);
    }
    
    public void getmat()
    {
        // The quick-buy view gets its id from the "equip_gem_chest_func" param entry.
        ForgeQuickBuyView.Create().InitView(null, ParamConfProxy.instance.GetIntParam("equip_gem_chest_func"),"com@QuickBuy","ForgeQuickBuyView@Notice");
        close();
    }
}
