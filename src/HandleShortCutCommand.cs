/*
 * Routes a ShortCutData to the screen it names, handing its pPreView on as the view to return to.
 */
using UnityEngine;

public class HandleShortCutCommand : ACommand
{
    public override void excute(object param = null)
    {
        // Null input, input that is not a ShortCutData, and the NONE type all end the command
        // without opening anything.
        if (param == null)
        {
            return;
        }
        ShortCutData pShortCutData = param as ShortCutData;

        if (pShortCutData == null || pShortCutData.eShortCutType == ShortCutType.NONE)
        {
            return;
        }

        // Types with no case here fall through the switch and do nothing.
        switch (pShortCutData.eShortCutType)
        {
            case ShortCutType.SHOP_VIEW:
                // The shop opens through its own command rather than a view's Create, with the
                // same previous-view argument.
                HandleOpenShopCommand pHandleOpenShopCommand = new HandleOpenShopCommand();
                pHandleOpenShopCommand.excute(pShortCutData.pPreView);
                break;
            case ShortCutType.BUFF_VIEW:
                BuffView.Create().InitView(pShortCutData.pPreView, 0);
                break;
            case ShortCutType.EVENT_VIEW:
                EventMainView.Create().InitView(pShortCutData.pPreView);
                break;
            case ShortCutType.PACK_VIEW:
                PackView.Create().InitView(0, pShortCutData.pPreView);
                break;
            case ShortCutType.ALLIANCE_VIEW:
                AllianceMainView.Create().InitView(pShortCutData.pPreView);
                break;
            case ShortCutType.QUEST_VIEW:
                QuestTypeView.create().GetComponent<PreView>().preView = pShortCutData.pPreView;
                break;
            // Battle loads a scene through LoadLevelView and is the one case that ignores
            // pPreView.
            case ShortCutType.BATTLE_SCENE:
                LoadLevelView.show("BattleScene");
                break;
        }

    }
}
