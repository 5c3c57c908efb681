/*
 * Holds the map marks chosen for the mail being composed, as a TInstance singleton keyed by
 * MapMarkVO.id. SendMailPanel initializes it in Awake and disposes it in OnDestroy, position rows
 * toggle and query it, and SendMail reads the chosen marks into the mail. Any call before
 * OnInitialize or after OnDispose reaches a null dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using data;

public class MailPositionSelectSession : TInstance<MailPositionSelectSession>
{
    private Dictionary<int, MapMarkVO> m_pDictionary;

    protected override void OnInitialize()
    {
        base.OnInitialize();
        m_pDictionary = new Dictionary<int, MapMarkVO>();
    }

    /// <summary>
    /// Toggle by id: marks with equal ids count as one, and the object kept is the one added when
    /// selection began.
    /// </summary>
    public void SelectMapMarkVO(MapMarkVO pMapMarkVO)
    {
        if(m_pDictionary.ContainsKey(pMapMarkVO.id))
        {
            m_pDictionary.Remove(pMapMarkVO.id);
        }
        else
        {
            m_pDictionary.Add(pMapMarkVO.id, pMapMarkVO);
        }
    }

    public bool IsChosen(MapMarkVO pMapMarkVO)
    {
        return m_pDictionary.ContainsKey(pMapMarkVO.id);
    }

    /// <summary>
    /// Values are copied into a new list, so callers can change it without altering the selection;
    /// order follows dictionary enumeration.
    /// </summary>
    public List<MapMarkVO> GetALLMapMarkVO()
    {
        var pMapMarkVOList = new List<MapMarkVO>();
        foreach (var pKeyValue in m_pDictionary)
        {
            pMapMarkVOList.Add(pKeyValue.Value);
        }
        return pMapMarkVOList;
    }

    public List<BookmarkInfo> GetALLBookmarkInfo()
    {
        var pBookmarkInfoList = new List<BookmarkInfo>();
        foreach (var pKeyValue in m_pDictionary)
        {
            // Each chosen mark is converted by its own GetBookmarkInfo.
            pBookmarkInfoList.Add(pKeyValue.Value.GetBookmarkInfo());
        }
        return pBookmarkInfoList;

    }


    protected override void OnDispose()
    {
        // The null check lets Dispose run even if OnInitialize never did.
        if(m_pDictionary != null)
        {
            m_pDictionary.Clear();
            m_pDictionary = null;
        }
        base.OnDispose();

    }

}
