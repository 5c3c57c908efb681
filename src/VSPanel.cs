/*
 * Shows which two kingdoms face each other in the kingdom event. SetVsServer hides the panel
 * unless it gets exactly two server IDs. It then writes both kingdoms' ID and name into the
 * localized VS text.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class VSPanel : MonoBehaviour
{
    private Text m_pText;

    private void Awake()
    {
        m_pText = transform.Find("Text").GetComponent<Text>();
    }

    public void SetVsServer(List<int> pVsServer)
    {
        if(pVsServer == null || pVsServer.Count != 2)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        KingdomVO pVO1 = KingdomProxy.instance.getKingdomVOByID(pVsServer[0]);
        KingdomVO pVO2 = KingdomProxy.instance.getKingdomVOByID(pVsServer[1]);
        LM.setText(m_pText, "KingdomEventInfoPanel@VS", pVO1.id, pVO1.name, pVO2.id, pVO2.name);
    }
}
