/*
 * Lists the unit types available for troops, ordered by how many soldiers of each are still
 * unplaced. Session ON_TROOP_CHANGE events only set a dirty flag, and Update rebuilds on the next
 * frame, so several changes in one frame cause a single refresh. The empty hint and the
 * repair-centre button follow the session's availability flags.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ChooseBattleArmyView : MonoBehaviour
{
    Slider slider;
    /// <summary>
    /// Dirty flag set by onTroopChange and cleared at the start of refreshView.
    /// </summary>
    bool _invalidate;

    private BattleUnitVO _selectedUnitVO;

    public static ChooseBattleArmyView create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/battle/ChooseBattleArmyView");
        GameObject view = Instantiate(prefab) as GameObject;
        return view.GetComponent<ChooseBattleArmyView>();
    }

    new private void Start()
    {
        GetComponent<Canvas>().worldCamera = UICamera.Instance.camera;
        BattleTroopSession.instance.addEventListener("ON_TROOP_CHANGE", this.onTroopChange);
        refreshView();
    }

    private void OnDestroy()
    {
        BattleTroopSession.instance.removeEventListener("ON_TROOP_CHANGE", this.onTroopChange);
    }

    private void onTroopChange(TEvent e)
    {
        _invalidate = true;
    }

    new private void Update()
    {
        if (_invalidate)
            refreshView();
    }

    private void refreshView()
    {
        _invalidate = false;
        var list = transform.Find("Panel/mask/list").GetComponent<SimpleVList>();
        var source = new List<BattleUnitVO>();
        BattleTroopSession.instance.getArmySource().ForEach(p =>
        {
            source.Add(p as BattleUnitVO);
        });

        // Sorted descending by available soldiers, meaning the owned count minus those already in
        // chosen troops. Example: 800 owned with 300 placed gives 500, which ranks above a type
        // with 400 free.
        source.Sort((p1, p2) =>
        {
            var vo1 = LoginService.Instance.getArmyDescByType(p1.id);
            int trainNum1 = BattleTroopSession.instance.getUnitNumByType(p1.id);
            int avaliNum1 = vo1.soldier_num - trainNum1;

            var vo2 = LoginService.Instance.getArmyDescByType(p2.id);
            int trainNum2 = BattleTroopSession.instance.getUnitNumByType(p2.id);
            int avaliNum2 = vo2.soldier_num - trainNum2;

            if (avaliNum1 > avaliNum2)
            {
                return -1;
            }

            if (avaliNum1 < avaliNum2)
            {
                return 1;
            }

            return 0;
        });

        list.dataProvider = DataProviderUtil.getDataProvier(source);
        transform.Find("Panel/noTroopTxt").gameObject.SetActive(list.dataProvider == null || list.dataProvider.Count == 0);
        // The repair button appears only when nothing is available and some troops are in repair.
        transform.Find("Panel/noTroopTxt/Button").gameObject.SetActive(!BattleTroopSession.instance.haveAvialiableArmy && BattleTroopSession.instance.haveRepaireTroop);
    }

    public void checkRepairStation()
    {
        RepairCenterView.Create().InitView(null);
        // Opens the repair centre and destroys this view 0.085 s later.
        Destroy(this.gameObject, 0.085f);
    }

    public void ok()
    {
        close();
    }

    public void cancel()
    {
        close();
    }

    /// <summary>
    /// ok and cancel both end here, setting PreView.isBack before destroying the object.
    /// </summary>
    private void close()
    {
        GetComponent<PreView>().isBack = true;
        Destroy(this.gameObject);
    }

    public void onSelectRender(GameObject render)
    {

    }

}
