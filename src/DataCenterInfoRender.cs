/*
 * Writes the first three strings of an array payload into the LvPanel, CdPanel and MsPanel texts,
 * and makes even-numbered rows transparent.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class DataCenterInfoRender : ARender
{
    protected override void refreshView()
    {
        if (data is System.Array)
        {
            string[] strs = new string[4];
            strs = data as string[];
            // Only indices 0 to 2 are read; elements past index 2 are not used.
            transform.Find("LvPanel/Text").GetComponent<Text>().text = strs[0];
            transform.Find("CdPanel/Text").GetComponent<Text>().text = strs[1];
            transform.Find("MsPanel/Text").GetComponent<Text>().text = strs[2];
        }

        if (renderOrder % 2 == 0)
        {
            transform.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
        }
    }
}
