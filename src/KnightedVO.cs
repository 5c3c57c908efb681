/*
 * Holds one parsed title row and derives its buff description lines and its icon path from it.
 */
using System.Collections.Generic;

public class KnightedVO
{
    public int nID;
    public int nType;
    public string strName;
    public List<int> pFuncList;
    public List<int> pParamList1;
    public List<int> pParamList2;
    public int nResID;

    public List<string> pBuffDescList
    {
        get
        {
            List<string> pList = new List<string>();

            // Builds a new list on each read. For index i, both parameters are used when param2
            // has an entry. Otherwise param1 is used with 0, and if param1 has no entry either, i
            // is skipped. For example, funcs [5,6] with param1 [10,20] and param2 [1] give (10,1)
            // and (20,0).
            for (int i = 0; i < pFuncList.Count; i++)
            {
                FucDescVO pFucDescVO = FucDescConf.instance.getFucDescVOByID(pFuncList[i]);
                if (pParamList2.Count >= i + 1)
                {
                    pList.Add(pFucDescVO.GetReplaceDesc(pParamList1[i], pParamList2[i], false));
                }
                else if (pParamList1.Count >= i + 1)
                {
                    pList.Add(pFucDescVO.GetReplaceDesc(pParamList1[i], 0, false));
                }
            }

            return pList;
        }
    }

    public string strIcon
    {
        get
        {
            return "icon/knighted/" + nResID;
        }
    }
}
