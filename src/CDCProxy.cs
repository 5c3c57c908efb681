/*
 * Lazily created singleton that maps building ids to their warroom_scale value. The map is read
 * from the conf/warroom_c XML when the instance is constructed.
 */
using System.Collections.Generic;

class CDCProxy
{
	static CDCProxy _instance;

	Dictionary<int, int> pDictionary  = new Dictionary<int,int>();

	public CDCProxy()
	{
		setSource();
	}

	public static CDCProxy instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = new CDCProxy();
			}
			
			return _instance;
		}
	}

	public void setSource()
	{
		pDictionary = new Dictionary<int, int>();
		
		// Despite its name, configPath holds the XML text returned by loadText, which is then
		// parsed.
		string configPath = TResources.loadText("conf/warroom_c", "xml");
		
		XmlParser.XMLParser xxp = new XmlParser.XMLParser();
		
		XmlParser.XMLNode xxn = xxp.Parse(configPath);
		
		XmlParser.XMLNodeList xxnl = xxn.GetNodeList("WarRoomData_Tab>0>WarRoomData");
		
		int max = xxnl.Count;
		for(int i = 0; i < max; i++)
		{
			XmlParser.XMLNode xxnn = xxnl[i] as XmlParser.XMLNode;
			
			int num = int.Parse(xxnn.GetValue("warroom_scale>0>_text"));
			
			int id = int.Parse(xxnn.GetValue("warroom_buildid>0>_text"));

			// A repeated building id overwrites the earlier entry, so the last row wins.
			// Non-numeric text makes int.Parse throw.
			pDictionary[id] = num;
		}
	}

	/// <summary>
	/// Returns 0 for any id that is not in the config.
	/// </summary>
	public int getNumByBuildingID(int id)
	{
		if(pDictionary.ContainsKey(id))
		{
			return pDictionary[id];
		}

		return 0;
	}
}
