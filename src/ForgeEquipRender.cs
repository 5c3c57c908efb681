/*
 * List render whose chosen marker follows ForgeEquipSession: clicking adds its data to the
 * session, and every ON_SELECT_CHANGE event re-checks whether this render is chosen.
 */
using UnityEngine;
using UnityEngine.UI;

public class ForgeEquipRender : ForgeBaseRender
{
    void Start()
    {
        ForgeEquipSession.GetInstance.addEventListener("ON_SELECT_CHANGE", OnSelectChange);
    }

    void OnSelectChange(TEvent pEevent)
    {
        m_pChooseImage.gameObject.SetActive(IsChosen());
    }

    protected override bool IsChosen()
    {
        return ForgeEquipSession.GetInstance.IsChosen(data);
    }

    public override void onClickRender()
    {
        ForgeEquipSession.GetInstance.Add(data);
        refreshView();
    }

    void OnDestroy()
    {
        // Removing the listener stops the session from calling back into a destroyed render.
        ForgeEquipSession.GetInstance.removeEventListener("ON_SELECT_CHANGE", OnSelectChange);
    }
}
