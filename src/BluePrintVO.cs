/*
 * Holds one row of the rarity-ratio table, an ID plus one weight for each of six levels, and turns
 * a level's weight into its percentage of the total as display text.
 */
using UnityEngine;

public class BluePrintVO
{
    public int nID;
    public int nlevel1;
    public int nlevel2;
    public int nlevel3;
    public int nlevel4;
    public int nlevel5;
    public int nlevel6;

    public string GetRateByLevel(int nLevel)
    {
        string ss = string.Empty;
        // Total of all six weights; each level's share is measured against it.
        int sumResult = nlevel1 + nlevel2 + nlevel3 + nlevel4 + nlevel5 + nlevel6;
        switch (nLevel)
        {
            case 1:
                // The share is truncated to a whole percent before formatting, so weights
                // 1,1,1,0,0,0 give 33.33, then 33, then "33.0%". Levels outside 1 to 6 return the
                // empty string.
                ss = ((int)(nlevel1 * 1.0f / sumResult * 100)).ToString("0.0") + "%";
                break;
            case 2:
                ss = ((int)(nlevel2 * 1.0f / sumResult * 100)).ToString("0.0") + "%";
                break;
            case 3:
                ss = ((int)(nlevel3 * 1.0f / sumResult * 100)).ToString("0.0") + "%";
                break;
            case 4:
                ss = ((int)(nlevel4 * 1.0f / sumResult * 100)).ToString("0.0") + "%";
                break;
            case 5:
                ss = ((int)(nlevel5 * 1.0f / sumResult * 100)).ToString("0.0") + "%";
                break;
            case 6:
                ss = ((int)(nlevel6 * 1.0f / sumResult * 100)).ToString("0.0") + "%";
                break;
        }
        return ss;
    }


}
