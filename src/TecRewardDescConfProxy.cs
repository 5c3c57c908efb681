/*
 * Singleton for research reward descriptions per research class id. The constructor only loads the
 * XML text; setSource parses it into lists of up to five BuildRewardDescVO per class and then sets
 * isDone, and setSourceInNewThread runs that parse on a background thread unless it has finished.
 * getTecRewardVOByBuildID copies the parsed list for an id and appends power and hero-experience
 * entries from TecConfProxy. _dic stays null until setSource has run, so lookups must wait for
 * isDone.
 */
using System.Collections.Generic;
using System.Threading;

public class TecRewardDescConfProxy
{
	private static TecRewardDescConfProxy _instance = null;
	
	private string xmlText;


	private Dictionary<int, List<BuildRewardDescVO>> _dic = null;
	
	/// <summary>
	/// Set by setSource only after every row is stored, so readers use it to know _dic is complete.
	/// </summary>
	private bool _isDone = false;
	
	public bool isDone
	{
		get{return _isDone;}
	}

	public TecRewardDescConfProxy()
	{
		/*
		 * 将配置数据都读出来放到字符串里，放个众读
		 * setSource的io最主要是字符串读取，多线程对象使这个字符串是单例，所以异步既可以读，运行时快
		 */
		xmlText = TResources.loadText("conf/researchupgradedesc_c","xml");
		
	}
	
	public static TecRewardDescConfProxy instance
	{
		get {
			if (_instance == null) {
				_instance = new TecRewardDescConfProxy();
			}
			return _instance;
		}
	}
	private Dictionary<int, List<BuildRewardDescVO>> dic
	{
		get { return _dic; }
	}


	public void setSource()
	{
		_dic = new Dictionary<int, List<BuildRewardDescVO>>();
		XmlParser.XMLParser parser = new XmlParser.XMLParser();
		XmlParser.XMLNode rootNode = parser.Parse(xmlText);
		XmlParser.XMLNodeList userNodeList = rootNode.GetNodeList("ResearchUpgradeDescData_Tab>0>ResearchUpgradeDescData");
		int length=userNodeList.Count;
		for(int i=0;i<length;i++)
		{
			XmlParser.XMLNode rowNode= userNodeList[i] as XmlParser.XMLNode;
			int researchClassId = int.Parse(rowNode.GetValue("research_classid>0>_text"));
			List<BuildRewardDescVO> list = new List<BuildRewardDescVO>();
			for(int j=1; j <= 5; j++)
			{
				BuildRewardDescVO vo = new BuildRewardDescVO();
				vo.rewardPath= 		rowNode.GetValue("research_icon" + j + ">0>_text");
				
				vo.rewardDesc = 	LMForConf.combinLang(rowNode.GetValue("research_desc" + j + ">0>_text"), rowNode);
				// Slots with no icon path or an empty description are skipped, so a class can end
				// up with fewer than five entries, or none.
				if(vo.rewardPath==null || vo.rewardDesc==string.Empty) continue;
				list.Add(vo);
			}
			// A repeated research_classid replaces the earlier list.
			_dic[researchClassId] = list;
		}
		_isDone = true;
	}

	public List<BuildRewardDescVO> getTecRewardVOByBuildID(int id)
	{
		List<BuildRewardDescVO> res = new List<BuildRewardDescVO>();
		if(dic.ContainsKey(id))
		{
			// Copying into a new list keeps the entries appended below out of the cached list.
			dic[id].ForEach(p=>res.Add(p));
		}
		TecAdvancedVO advanceVO = TecConfProxy.instance.getTecAdvancedVOByID(id);
		// With no TecAdvancedVO only the config entries are returned.
		if(advanceVO == null) return res;
		if(advanceVO.addPower>0)
		{
			BuildRewardDescVO vo = new BuildRewardDescVO();
			// These added entries set iconPath, not rewardPath like the config entries.
			vo.iconPath ="icon/other/power";
			vo.rewardDesc = LM.getText("com@addPower", advanceVO.addPower);
			res.Add(vo);
		}
		if(advanceVO.addExp>0)
		{
			BuildRewardDescVO vo = new BuildRewardDescVO();
			vo.iconPath = "icon/other/heroScore";
			vo.rewardDesc = LM.getText("com@addHeroExp", advanceVO.addExp);
			res.Add(vo);
		}
		return res;
	}
	
	public void setSourceInNewThread()
	{
		// Once parsing has finished this does nothing; otherwise setSource runs on a new thread
		// and isDone turns true later.
		if(isDone){
			return;
		}
		Thread thread = new Thread (new ThreadStart (setSource));
		// A background thread does not keep the process alive if the app exits during parsing.
		thread.IsBackground = true;
		thread.Start ();
	}
}
