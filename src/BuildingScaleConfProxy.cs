/*
 * Loads per-building capacity and rate tables from XML config resources into a two-level lookup,
 * keyed first by building type and then by building ID, and answers queries against it. The
 * constructor runs every loader once. Each loader parses one table, builds a BuildingScaleVO per
 * row from its building ID, fills the fields that table provides and stores the inner dictionary
 * under the type read back from the VOs. Lookups by ID go through BuildConfProxy to find a
 * building's type. GetMaxContentByType sums capacities over the player's buildings listed by
 * BuildingService. One shared instance is created lazily through GetInstance.
 */
using data;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using XmlParser;

public class BuildingScaleConfProxy
{
    /// <summary>
    /// Shared instance, created on first GetInstance access; HasInstance tests it without creating
    /// one.
    /// </summary>
    private static BuildingScaleConfProxy m_pInstance;
    /// <summary>
    /// Outer key is building type and inner key is building ID. Each loader replaces the whole
    /// inner dictionary for its type, so a later loader writing the same type key discards the
    /// earlier one.
    /// </summary>
    private Dictionary<int, Dictionary<int, BuildingScaleVO>> m_pRootDictionary;

    /// <summary>
    /// Every table is parsed here, so the first GetInstance access pays for reading all of them.
    /// Order matters only where two loaders produce the same type key: the later call wins.
    /// SetResocGrowData always writes keys 11 to 16, even when they are empty.
    /// </summary>
    public BuildingScaleConfProxy()
    {
        this.m_pRootDictionary = new Dictionary<int, Dictionary<int, BuildingScaleVO>>();
        this.SetRepairCenterSource();
        this.SetMilitaryFactoriesSource();
        this.SetDefenceSystemSource();
        this.SetMarketSource();
        this.SetEmbassySource();
        this.SetForgeSource();
        this.setCDCSource();
        this.setAcademySource();
        this.SetResocGrowData();
        this.SetStorshouseData();
        this.SetFundData();
    }

    /// <summary>
    /// Research office table: only nRate is filled, from the reduce-time column, so nScale for
    /// these entries is whatever BuildingScaleVO defaults to.
    /// </summary>
    private void setAcademySource()
    {
        Dictionary<int, BuildingScaleVO> dictionary = new Dictionary<int, BuildingScaleVO>();
        string xmlContent = TResources.loadText("conf/researchoffice_c", "xml");
        XMLParser parser = new XMLParser();
        XMLNode node = parser.Parse(xmlContent);
        XMLNodeList nodeList = node.GetNodeList("ResearchOfficeData_Tab>0>ResearchOfficeData");
        int count = nodeList.Count;
        // pType ends as the type of the last row read. If the table has no rows it stays 0, and an
        // empty dictionary is stored under key 0. Rows are expected to share one type, because
        // they all go into the dictionary filed under the last row's type.
        int pType = 0;
        for (int i = 0; i < count; i++)
        {
            XMLNode node2 = nodeList[i] as XMLNode;
            // The VO is built from the building ID alone; nType and nBuildingID are read back from
            // it rather than from the XML.
            BuildingScaleVO evo = new BuildingScaleVO(int.Parse(node2.GetValue("researchoffice_buildid>0>_text"))) {
                nRate = int.Parse(node2.GetValue("researchoffice_reducetime>0>_text"))
            };
            pType = evo.nType;
            // Indexer assignment, so a repeated building ID keeps the later row instead of
            // throwing.
            dictionary[evo.nBuildingID] = evo;
        }
        this.m_pRootDictionary[pType] = dictionary;
    }

    /// <summary>
    /// Returns only nScale. It throws exactly as GetBuildingScaleVOByID does when the building has
    /// no entry.
    /// </summary>
    public int GetBuildingScaleByID(int nID)
    {
        return this.GetBuildingScaleVOByID(nID).nScale;
    }

    /// <summary>
    /// Resolves nID to the building's advanced config, then indexes by that config's type and id
    /// (the advanced VO's id, not nID itself). A missing type or ID throws instead of returning
    /// null, so callers get either a VO or an exception.
    /// </summary>
    public BuildingScaleVO GetBuildingScaleVOByID(int nID)
    {
        BuildAdvancedVO buildAdvancedVOByID = BuildConfProxy.instance.getBuildAdvancedVOByID(nID);
        if ((!this.m_pRootDictionary.ContainsKey(buildAdvancedVOByID.type) || !this.m_pRootDictionary[buildAdvancedVOByID.type].ContainsKey(buildAdvancedVOByID.id)))
        {
            throw new Exception("无法查找建筑容量,ID : " + nID);
        }
        return this.m_pRootDictionary[buildAdvancedVOByID.type][buildAdvancedVOByID.id];
    }

    /// <summary>
    /// Returns a new list built from the inner dictionary's values, so adding or removing items in
    /// it does not alter the table. An unknown type throws.
    /// </summary>
    public List<BuildingScaleVO> GetBuildingScaleVOListByType(int nType)
    {
        if (!this.m_pRootDictionary.ContainsKey(nType))
        {
            throw new Exception("无法查找建筑容量,TYPE : " + nType);
        }
        return new List<BuildingScaleVO>(this.m_pRootDictionary[nType].Values);
    }

    /// <summary>
    /// Reads the type number from a named integer parameter via ParamConfProxy, then delegates to
    /// the int overload.
    /// </summary>
    public int GetMaxContentByType(string strParamConf)
    {
        int intParam = ParamConfProxy.instance.GetIntParam(strParamConf);
        return this.GetMaxContentByType(intParam);
    }

    /// <summary>
    /// Sums nScale over the player's buildings of type nType, skipping those whose status is 2 or
    /// 3. Example: three buildings with scales 500, 800 and 300, the last with status 3, give 1300.
    /// Returns 0 when the list is null or empty. Any counted building without a table entry makes
    /// GetBuildingScaleByID throw.
    /// </summary>
    public int GetMaxContentByType(int nType)
    {
        int num = 0;
        List<BuildingVO> buildingListByType = BuildingService.instance.getBuildingListByType(nType);
        if ((buildingListByType != null) && (buildingListByType.Count > 0))
        {
            // An explicit enumerator disposed in finally; this behaves like a foreach over the
            // list.
            List<BuildingVO>.Enumerator enumerator = buildingListByType.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    BuildingVO current = enumerator.Current;
                    if ((current.baseInfo.status != 2) && (current.baseInfo.status != 3))
                    {
                        num += this.GetBuildingScaleByID(current.advancedVO.id);
                    }
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }
        return num;
    }

    /// <summary>
    /// War room table: fills nScale from the scale column and follows the same last-row type rule
    /// as the other single-table loaders.
    /// </summary>
    public void setCDCSource()
    {
        Dictionary<int, BuildingScaleVO> dictionary = new Dictionary<int, BuildingScaleVO>();
        string xmlContent = TResources.loadText("conf/warroom_c", "xml");
        XMLParser parser = new XMLParser();
        XMLNode node = parser.Parse(xmlContent);
        XMLNodeList nodeList = node.GetNodeList("WarRoomData_Tab>0>WarRoomData");
        int count = nodeList.Count;
        int pType = 0;
        for (int i = 0; i < count; i++)
        {
            XMLNode node2 = nodeList[i] as XMLNode;
            BuildingScaleVO evo = new BuildingScaleVO(int.Parse(node2.GetValue("warroom_buildid>0>_text")));
            evo.nScale = int.Parse(node2.GetValue("warroom_scale>0>_text"));
            pType = evo.nType;
            dictionary[evo.nBuildingID] = evo;
        }
        this.m_pRootDictionary[pType] = dictionary;
    }

    /// <summary>
    /// Defence system table; fills nScale only.
    /// </summary>
    public void SetDefenceSystemSource()
    {
        Dictionary<int, BuildingScaleVO> dictionary = new Dictionary<int, BuildingScaleVO>();
        string xmlContent = TResources.loadText("conf/defencesys_c", "xml");
        XMLParser parser = new XMLParser();
        XMLNode node = parser.Parse(xmlContent);
        XMLNodeList nodeList = node.GetNodeList("DefenceSysData_Tab>0>DefenceSysData");
        int count = nodeList.Count;
        int pType = 0;
        for (int i = 0; i < count; i++)
        {
            XMLNode node2 = nodeList[i] as XMLNode;
            BuildingScaleVO evo = new BuildingScaleVO(int.Parse(node2.GetValue("defencesys_buildid>0>_text")));
            evo.nScale = int.Parse(node2.GetValue("defencesys_scale>0>_text"));
            pType = evo.nType;
            dictionary[evo.nBuildingID] = evo;
        }
        this.m_pRootDictionary[pType] = dictionary;
    }

    /// <summary>
    /// Embassy table; fills nScale only.
    /// </summary>
    public void SetEmbassySource()
    {
        Dictionary<int, BuildingScaleVO> dictionary = new Dictionary<int, BuildingScaleVO>();
        string xmlContent = TResources.loadText("conf/embassy_c", "xml");
        XMLParser parser = new XMLParser();
        XMLNode node = parser.Parse(xmlContent);
        XMLNodeList nodeList = node.GetNodeList("EmbassyData_Tab>0>EmbassyData");
        int count = nodeList.Count;
        int pType = 0;
        for (int i = 0; i < count; i++)
        {
            XMLNode node2 = nodeList[i] as XMLNode;
            BuildingScaleVO evo = new BuildingScaleVO(int.Parse(node2.GetValue("embassy_buildid>0>_text")));
            evo.nScale = int.Parse(node2.GetValue("embassy_scale>0>_text"));
            pType = evo.nType;
            dictionary[evo.nBuildingID] = evo;
        }
        this.m_pRootDictionary[pType] = dictionary;
    }

    /// <summary>
    /// Equipment workshop table: fills nRate from the fast-rate column and leaves nScale unset.
    /// </summary>
    public void SetForgeSource()
    {
        Dictionary<int, BuildingScaleVO> dictionary = new Dictionary<int, BuildingScaleVO>();
        string xmlContent = TResources.loadText("conf/equipworkshop_c", "xml");
        XMLParser parser = new XMLParser();
        XMLNode node = parser.Parse(xmlContent);
        XMLNodeList nodeList = node.GetNodeList("EquipWorkshopData_Tab>0>EquipWorkshopData");
        int count = nodeList.Count;
        int pType = 0;
        for (int i = 0; i < count; i++)
        {
            XMLNode node2 = nodeList[i] as XMLNode;
            BuildingScaleVO evo = new BuildingScaleVO(int.Parse(node2.GetValue("equipworkshop_buildid>0>_text"))) {
                nRate = int.Parse(node2.GetValue("equipworkshop_fastrate>0>_text"))
            };
            pType = evo.nType;
            dictionary[evo.nBuildingID] = evo;
        }
        this.m_pRootDictionary[pType] = dictionary;
    }

    /// <summary>
    /// Market table: the only single-table loader that fills both nScale and nRate, the latter from
    /// the market_taxrat column.
    /// </summary>
    public void SetMarketSource()
    {
        Dictionary<int, BuildingScaleVO> dictionary = new Dictionary<int, BuildingScaleVO>();
        string xmlContent = TResources.loadText("conf/market_c", "xml");
        XMLParser parser = new XMLParser();
        XMLNode node = parser.Parse(xmlContent);
        XMLNodeList nodeList = node.GetNodeList("MarketData_Tab>0>MarketData");
        int count = nodeList.Count;
        int pType = 0;
        for (int i = 0; i < count; i++)
        {
            XMLNode node2 = nodeList[i] as XMLNode;
            BuildingScaleVO evo = new BuildingScaleVO(int.Parse(node2.GetValue("market_buildid>0>_text"))) {
                nScale = int.Parse(node2.GetValue("market_scale>0>_text")),
                nRate = int.Parse(node2.GetValue("market_taxrat>0>_text"))
            };
            pType = evo.nType;
            dictionary[evo.nBuildingID] = evo;
        }
        this.m_pRootDictionary[pType] = dictionary;
    }

    /// <summary>
    /// Barracks table; fills nScale only.
    /// </summary>
    public void SetMilitaryFactoriesSource()
    {
        Dictionary<int, BuildingScaleVO> dictionary = new Dictionary<int, BuildingScaleVO>();
        string xmlContent = TResources.loadText("conf/barracks_c", "xml");
        XMLParser parser = new XMLParser();
        XMLNode node = parser.Parse(xmlContent);
        XMLNodeList nodeList = node.GetNodeList("BarracksData_Tab>0>BarracksData");
        int count = nodeList.Count;
        int pType = 0;
        for (int i = 0; i < count; i++)
        {
            XMLNode node2 = nodeList[i] as XMLNode;
            BuildingScaleVO evo = new BuildingScaleVO(int.Parse(node2.GetValue("barracks_buildid>0>_text")));
            evo.nScale = int.Parse(node2.GetValue("barracks_scale>0>_text"));
            pType = evo.nType;
            dictionary[evo.nBuildingID] = evo;
        }
        this.m_pRootDictionary[pType] = dictionary;
    }

    /// <summary>
    /// Hospital table; fills nScale only.
    /// </summary>
    public void SetRepairCenterSource()
    {
        Dictionary<int, BuildingScaleVO> dictionary = new Dictionary<int, BuildingScaleVO>();
        string xmlContent = TResources.loadText("conf/hospital_c", "xml");
        XMLParser parser = new XMLParser();
        XMLNode node = parser.Parse(xmlContent);
        XMLNodeList nodeList = node.GetNodeList("HospitalData_Tab>0>HospitalData");
        int count = nodeList.Count;
        int pType = 0;
        for (int i = 0; i < count; i++)
        {
            XMLNode node2 = nodeList[i] as XMLNode;
            BuildingScaleVO evo = new BuildingScaleVO(int.Parse(node2.GetValue("hospital_buildid>0>_text")));
            evo.nScale = int.Parse(node2.GetValue("hospital_scale>0>_text"));
            pType = evo.nType;
            dictionary[evo.nBuildingID] = evo;
        }
        this.m_pRootDictionary[pType] = dictionary;
    }

    /// <summary>
    /// One table feeds six types. Each row is routed by its building type, 11 through 16, into its
    /// own dictionary, with nRecover from res_growth, nScale from res_amount, and a per-type icon
    /// path used for both icons. Rows with building ID 0 are skipped, and rows of any other type
    /// are dropped.
    /// </summary>
    public void SetResocGrowData()
    {
        Dictionary<int, BuildingScaleVO> dictionary = new Dictionary<int, BuildingScaleVO>();
        Dictionary<int, BuildingScaleVO> dictionary2 = new Dictionary<int, BuildingScaleVO>();
        Dictionary<int, BuildingScaleVO> dictionary3 = new Dictionary<int, BuildingScaleVO>();
        Dictionary<int, BuildingScaleVO> dictionary4 = new Dictionary<int, BuildingScaleVO>();
        Dictionary<int, BuildingScaleVO> dictionary5 = new Dictionary<int, BuildingScaleVO>();
        Dictionary<int, BuildingScaleVO> dictionary6 = new Dictionary<int, BuildingScaleVO>();
        string xmlContent = TResources.loadText("conf/resgrow_c", "xml");
        XMLParser parser = new XMLParser();
        XMLNode node = parser.Parse(xmlContent);
        XMLNodeList nodeList = node.GetNodeList("ResGrow_Tab>0>ResGrow");
        int count = nodeList.Count;
        for (int i = 0; i < count; i++)
        {
            XMLNode node2 = nodeList[i] as XMLNode;
            // A zero building ID marks a row to skip; it is checked before any VO is constructed.
            if (int.Parse(node2.GetValue("res_buildid>0>_text")) != 0)
            {
                BuildingScaleVO evo = new BuildingScaleVO(int.Parse(node2.GetValue("res_buildid>0>_text")));
                switch (evo.nType)
                {
                    case 11:
                        evo.strRecoverIcon = "icon/resource/6";
                        evo.nRecover = int.Parse(node2.GetValue("res_growth>0>_text"));
                        evo.strScaleIcon = "icon/resource/6";
                        evo.nScale = int.Parse(node2.GetValue("res_amount>0>_text"));
                        dictionary[evo.nBuildingID] = evo;
                        break;

                    case 12:
                        evo.strRecoverIcon = "icon/resource/4";
                        evo.nRecover = int.Parse(node2.GetValue("res_growth>0>_text"));
                        evo.strScaleIcon = "icon/resource/4";
                        evo.nScale = int.Parse(node2.GetValue("res_amount>0>_text"));
                        dictionary2[evo.nBuildingID] = evo;
                        break;

                    case 13:
                        evo.strRecoverIcon = "icon/resource/2";
                        evo.nRecover = int.Parse(node2.GetValue("res_growth>0>_text"));
                        evo.strScaleIcon = "icon/resource/2";
                        evo.nScale = int.Parse(node2.GetValue("res_amount>0>_text"));
                        dictionary3[evo.nBuildingID] = evo;
                        break;

                    case 14:
                        evo.strRecoverIcon = "icon/resource/1";
                        evo.nRecover = int.Parse(node2.GetValue("res_growth>0>_text"));
                        evo.strScaleIcon = "icon/resource/1";
                        evo.nScale = int.Parse(node2.GetValue("res_amount>0>_text"));
                        dictionary4[evo.nBuildingID] = evo;
                        break;

                    case 15:
                        evo.strRecoverIcon = "icon/resource/3";
                        evo.nRecover = int.Parse(node2.GetValue("res_growth>0>_text"));
                        evo.strScaleIcon = "icon/resource/3";
                        evo.nScale = int.Parse(node2.GetValue("res_amount>0>_text"));
                        dictionary5[evo.nBuildingID] = evo;
                        break;

                    case 0x10:
                        evo.strRecoverIcon = "icon/resource/5";
                        evo.nRecover = int.Parse(node2.GetValue("res_growth>0>_text"));
                        evo.strScaleIcon = "icon/resource/5";
                        evo.nScale = int.Parse(node2.GetValue("res_amount>0>_text"));
                        // Only type 16 also carries a rate, and it comes from the advanced
                        // building config's param rather than from this table.
                        evo.nRate = evo.pBuildAdvancedVO.param;
                        dictionary6[evo.nBuildingID] = evo;
                        break;
                }
            }
        }
        // All six keys are written even when a dictionary stayed empty, so
        // GetBuildingScaleVOListByType returns an empty list for them instead of throwing.
        this.m_pRootDictionary[11] = dictionary;
        this.m_pRootDictionary[12] = dictionary2;
        this.m_pRootDictionary[13] = dictionary3;
        this.m_pRootDictionary[14] = dictionary4;
        this.m_pRootDictionary[15] = dictionary5;
        this.m_pRootDictionary[0x10] = dictionary6;
    }

    /// <summary>
    /// Resource protection table: stores four per-resource amounts in nResource1 to nResource4,
    /// skips rows with building ID 0 and leaves nScale unset.
    /// </summary>
    public void SetStorshouseData()
    {
        Dictionary<int, BuildingScaleVO> dictionary = new Dictionary<int, BuildingScaleVO>();
        string xmlContent = TResources.loadText("conf/resprotect_c", "xml");
        XMLParser parser = new XMLParser();
        XMLNode node = parser.Parse(xmlContent);
        XMLNodeList nodeList = node.GetNodeList("ResProtect_Tab>0>ResProtect");
        int count = nodeList.Count;
        // If every row is skipped, pType stays 0 and the empty dictionary lands under key 0, as in
        // the other loaders.
        int pType = 0;
        for (int i = 0; i < count; i++)
        {
            XMLNode node2 = nodeList[i] as XMLNode;
            if (int.Parse(node2.GetValue("build_buildid>0>_text")) != 0)
            {
                BuildingScaleVO evo = new BuildingScaleVO(int.Parse(node2.GetValue("build_buildid>0>_text")));
                evo.nResource1 = int.Parse(node2.GetValue("res_res1>0>_text"));
                evo.nResource2 = int.Parse(node2.GetValue("res_res2>0>_text"));
                evo.nResource3 = int.Parse(node2.GetValue("res_res3>0>_text"));
                evo.nResource4 = int.Parse(node2.GetValue("res_res4>0>_text"));
                pType = evo.nType;
                dictionary[evo.nBuildingID] = evo;
            }
        }
        this.m_pRootDictionary[pType] = dictionary;
    }

    /// <summary>
    /// Cash fund table: nResource1 holds the maximum cash and nRate the ratio; rows with building
    /// ID 0 are skipped.
    /// </summary>
    public void SetFundData()
    {
        Dictionary<int, BuildingScaleVO> dictionary = new Dictionary<int, BuildingScaleVO>();
        string xmlContent = TResources.loadText("conf/cashfund_c", "xml");
        XMLParser parser = new XMLParser();
        XMLNode node = parser.Parse(xmlContent);
        XMLNodeList nodeList = node.GetNodeList("CashFundData_Tab>0>CashFundData");
        int count = nodeList.Count;
        int pType = 0;
        for (int i = 0; i < count; i++)
        {
            XMLNode node2 = nodeList[i] as XMLNode;
            if (int.Parse(node2.GetValue("cashfund_buildid>0>_text")) != 0)
            {
                BuildingScaleVO evo = new BuildingScaleVO(int.Parse(node2.GetValue("cashfund_buildid>0>_text")));
                evo.nResource1 = int.Parse(node2.GetValue("cashfund_maxcash>0>_text"));
                evo.nRate = int.Parse(node2.GetValue("cashfund_ratio>0>_text"));
                pType = evo.nType;
                dictionary[evo.nBuildingID] = evo;
            }
        }
        this.m_pRootDictionary[pType] = dictionary;
    }

    /// <summary>
    /// Creates and loads the instance on first access; later calls return the same object.
    /// </summary>
    public static BuildingScaleConfProxy GetInstance
    {
        get
        {
            if (m_pInstance == null)
            {
                m_pInstance = new BuildingScaleConfProxy();
            }
            return m_pInstance;
        }
    }

    public static bool HasInstance
    {
        get
        {
            return (m_pInstance != null);
        }
    }

    /// <summary>
    /// Exposes the live root dictionary, so edits made through it change what every lookup returns.
    /// The null check only matters if the field were cleared, because the constructor always sets
    /// it.
    /// </summary>
    public Dictionary<int, Dictionary<int, BuildingScaleVO>> pDictionary
    {
        get
        {
            if (this.m_pRootDictionary == null)
            {
                this.m_pRootDictionary = new Dictionary<int, Dictionary<int, BuildingScaleVO>>();
            }
            return this.m_pRootDictionary;
        }
    }
}
