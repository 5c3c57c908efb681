/*
 * Lazily created singleton that parses the resgrow_c XML config once, in its constructor, into
 * ResocBuildDataVO rows keyed by building id. Each row's res_type is mapped to a building class
 * through ParamConfProxy, and rows get a cycling display order. Views query it by building id or
 * by type.
 */
using System.Collections.Generic;

public class ResocBuildDataProxy
{
	private static ResocBuildDataProxy _instance = null;
	
	private Dictionary<int, ResocBuildDataVO> _dic = null;

    public ResocBuildDataProxy()
    {
		setSource();
    }
	
	public static ResocBuildDataProxy instance
	{
        get 
        {
            if (_instance == null)
            {
				_instance = new ResocBuildDataProxy();
            }
            return _instance;
        }
	}

    public Dictionary<int, ResocBuildDataVO> dic
    {
        get 
		{ 
			return _dic; 
		}
    }

    public void setSource()
    {
        _dic = new Dictionary<int, ResocBuildDataVO>();
		string xmlText = TResources.loadText("conf/resgrow_c","xml");
		XmlParser.XMLParser parser = new XmlParser.XMLParser();
		XmlParser.XMLNode rootNode = parser.Parse(xmlText);
		XmlParser.XMLNodeList userNodeList = rootNode.GetNodeList("ResGrow_Tab>0>ResGrow");
		int length=userNodeList.Count;
		// order counts only rows with a nonzero buildId and wraps after 21: rows 1 to 21 get 1 to
		// 21 and the 22nd such row gets 1 again.
		int order = 1;//排序顺序
		for(int i=0;i<length;i++)
		{
			XmlParser.XMLNode data= userNodeList[i] as XmlParser.XMLNode;
			ResocBuildDataVO bVO = new ResocBuildDataVO ();
			bVO.buildId= int.Parse(data.GetValue("res_buildid>0>_text"));
			// A res_type outside 1 to 5 leaves type at its default of 0.
			switch(int.Parse(data.GetValue("res_type>0>_text")))
			{
			case 1:
				bVO.type=ParamConfProxy.instance.GetIntParam("res1factory_class");
				break;
			case 2:
				bVO.type=ParamConfProxy.instance.GetIntParam("res2factory_class");
				break;
			case 3:
				bVO.type=ParamConfProxy.instance.GetIntParam("res3factory_class");
				break;
			case 4:
				bVO.type=ParamConfProxy.instance.GetIntParam("res4factory_class");
				break;
			case 5:
				bVO.type=ParamConfProxy.instance.GetIntParam("res5factory_class");
				break;
			}
			bVO.growth = int.Parse(data.GetValue("res_growth>0>_text"));
			bVO.amount = int.Parse(data.GetValue("res_amount>0>_text"));
			if (bVO.buildId != 0)
			{
				bVO.order=order;
				order++;
				if(order > 21)
				order = 1;
			}
			
			// Rows with buildId 0 are dropped, and a repeated buildId overwrites the earlier row.
			if (bVO.buildId != 0)
			{
				_dic[bVO.buildId]=bVO;
			}
		}
    }
	/// <summary>
	/// Linear scan over all rows; results follow dictionary enumeration, not the order field.
	/// </summary>
	public List<ResocBuildDataVO> getRBDVOListByBuildType(int type)
	{
		List<ResocBuildDataVO> list = new List<ResocBuildDataVO>();
		foreach(int key in _dic.Keys)
		{
			if(_dic[key].type==type)
			{
				list.Add(_dic[key]);
			}
		}
		return list;
	}
	/// <summary>
	/// Returns null for an unknown id, so callers must check the result.
	/// </summary>
	public ResocBuildDataVO getRBDVOByBuildID(int id)
	{
		if(dic.ContainsKey(id))
		{
			return dic[id];
		}
		return null;
	}
}
