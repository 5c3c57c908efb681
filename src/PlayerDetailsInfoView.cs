/*
 * Shows a details panel whose seven section titles are filled with localized text through LM
 * shortly after Start, and which closes by destroying its own GameObject.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PlayerDetailsInfoView : MonoBehaviour
{
    public PlayerDetailsInfoView()
    {
    }

    public static PlayerDetailsInfoView create()
    {
        GameObject item = Resources.Load<GameObject>("ui/heroAndEquipment/PlayerDetailsInfoView");
        GameObject obj2 = UnityEngine.Object.Instantiate(item) as GameObject;
        return obj2.GetComponent<PlayerDetailsInfoView>();
    }

    private void Start()
    {
        // The titles are set 0.015 s after Start rather than inside it; cancelling first leaves at
        // most one pending call.
        base.CancelInvoke("refreshView");
        base.Invoke("refreshView", 0.015f);
    }

    private void refreshView()
    {
        // Each second argument is a key for LM, not display text.
        LM.setText(base.transform.Find("Panel/mask/totalList/Prifile/Text").GetComponent<Text>(), "com@PrifileTitle");
        LM.setText(base.transform.Find("Panel/mask/totalList/battlePrifile/Text").GetComponent<Text>(), "com@battlePrifile");
        LM.setText(base.transform.Find("Panel/mask/totalList/heroPrifile/Text").GetComponent<Text>(), "com@heroPrifile");
        LM.setText(base.transform.Find("Panel/mask/totalList/resourcePrifile/Text").GetComponent<Text>(), "com@resourcePrifile");
        LM.setText(base.transform.Find("Panel/mask/totalList/otherPrifile/Text").GetComponent<Text>(), "com@otherPrifile");
        LM.setText(base.transform.Find("Panel/mask/totalList/rankPrifile/Text").GetComponent<Text>(), "com@rankPrifile");
        LM.setText(base.transform.Find("Panel/mask/totalList/powerPrifile/Text").GetComponent<Text>(), "com@powerPrifile");
    }

    public void closeBtn()
    {
        // Destroys the whole view, not just this component.
        UnityEngine.Object.Destroy(base.gameObject);
    }
}
