/// <summary>
/// Holds one VIP level's values as parsed by VIPProxy and turns each buff into a localized display
/// line. strArr is filled with sixteen localized labels each time an instance is made. Each strX
/// property pairs one label with its value and returns string.Empty when the value is 0 or below,
/// so VIPBuffDetailRender can drop it. strshowVIPInchat is the exception and always returns its
/// label.
/// </summary>
public class VIPVO{

    /// <summary>
    /// Index i holds the label for key com@vipdetails_ followed by i+1, and the properties below
    /// use fixed indexes 0 to 15 into it.
    /// </summary>
    public string[] strArr = new string[] { LM.getText("com@vipdetails_1"), LM.getText("com@vipdetails_2"), LM.getText("com@vipdetails_3"), 
	LM.getText("com@vipdetails_4"), LM.getText("com@vipdetails_5"), LM.getText("com@vipdetails_6"), LM.getText("com@vipdetails_7"),
	LM.getText("com@vipdetails_8"), LM.getText("com@vipdetails_9"), LM.getText("com@vipdetails_10"), LM.getText("com@vipdetails_11"), 
	LM.getText("com@vipdetails_12"), LM.getText("com@vipdetails_13"), LM.getText("com@vipdetails_14"), LM.getText("com@vipdetails_15"), 
	LM.getText("com@vipdetails_16")};

    public int rankPoint;
    /// <summary>
    /// Defaults to 1, so an empty VIPVO from VIPQuickView's fallbacks reads as level 1 with
    /// rankPoint 0.
    /// </summary>
    public int level = 1;
    public int freebuildtime;
    public int resgrowup;
    public int vipmission;
    public int dailymission;
    public int alliancemission;
    public int marchspeed;
    public int forgespeed;
    public int autodaily;
    public int autoalliance;
    public int vipaward;
    public int armydam;
    public int attack;
    public int defence;
    public int maxhp;
    public int armycap;

    public string strFreebuildtime
    {
        get {
            // The value is divided by 60 with integer division, e.g. 300 shows as 5min and 90 as
            // 1min.
            if (freebuildtime > 0)
                return strArr[0] + (freebuildtime / 60) + "min";
            else
                return string.Empty;
        }
    }

    public string strResgrowup
    {
        get
        {
            // Percent buffs go through getstr, so a stored 2000 displays as 20%.
            if(resgrowup > 0)
                return strArr[1]+getstr(resgrowup) + "%";
            else
                return string.Empty;
        }
    }

    public string strshowVIPInchat
    {
        // There is no condition here, so every level's list includes this line.
        get { return strArr[2]; }
    }

    public string strVipmission
    {
        get
        {
            // Count buffs append the raw value after a plus sign, e.g. 3 gives the label followed
            // by + 3.
            if(vipmission > 0)
                return strArr[3] + " + " + vipmission;
            else
                return string.Empty;
        }
    }

    public string strDailymission
    {
        get
        {
            if (dailymission > 0)
                return strArr[4] + " + " + dailymission;
            else
                return string.Empty;
        }
    }

    public string strAlliancemission
    {
        get {
            if (alliancemission > 0)
                return strArr[5] + " + " + alliancemission;
            else
                return string.Empty;
        }
    }

    public string strMarchspeed
    {
        get
        {
            if (marchspeed > 0)
                return strArr[6] + getstr(marchspeed) + "%";
            else
                return string.Empty;
        }
    }

    public string strForgespeed
    {
        get {
            if (forgespeed > 0)
                return strArr[7] + getstr(forgespeed) + "%";
            else
                return string.Empty;
        }
    }

    public string strAutodaily
    {
        get{
            // Flag-style buffs show only the label when set.
            if (autodaily > 0)
                return strArr[8];
            else
                return string.Empty;
        }
    }

    public string strAutoalliance
    {
        get{
            if (autoalliance > 0)
                return strArr[9];
            else
                return string.Empty;
        }
    }

    public string strVipaward
    {
        get{
            if (vipaward > 0)
                return strArr[10];
            else
                return string.Empty;
        }
    }

    public string strArmydam
    {
        get
        {
            if (armydam > 0)
                return strArr[11] + getstr(armydam) + "%";
            else
                return string.Empty;
        }
    }

    public string strAttack
    {
        get {
            if (attack > 0)
                return strArr[12] + " + " + attack;
            else
                return string.Empty;
        }
    }

    public string strDefence
    {
        get {
            if (defence > 0)
                return strArr[13] + " + " + defence;
            else
                return string.Empty;
        }
    }

    public string strMaxhp
    {
        get {
            if (maxhp > 0)
                return strArr[14] + getstr(maxhp) + "%";
            else
                return string.Empty;
        }
    }

    public string strArmycap
    {
        get {
            if (armycap > 0)
                return strArr[15] + getstr(armycap) + "%";
            else
                return string.Empty;
        }
    }


    /// <summary>
    /// Scales by 100 and formats with no decimals, e.g. 2000 gives 20 and 1500 gives 15, while 40
    /// gives 0.
    /// </summary>
    private string getstr(int i)
    {
        return (i / 100f).ToString("f0");
    }



}
