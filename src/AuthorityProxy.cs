/// <summary>
/// Lazily created singleton that, when constructed, parses the alliance limits XML into a 16 by 6
/// table: column 0 holds a permission id and columns 1 to 5 hold a value per rank.
/// </summary>
public class AuthorityProxy {
	
	//联盟权限配置
	private int[,] _array = new int[16,6];
	
	private static AuthorityProxy _instance;
	
	public AuthorityProxy(){
		setSource ();
	}
	public static AuthorityProxy instance{
		get{
			if(_instance == null){
				_instance = new AuthorityProxy();
			}
			return _instance;
		}

	}
	/// <summary>
	/// Returns the table itself, so any caller that writes to it changes what every reader sees.
	/// </summary>
	public int[,] array { get{ return _array;}}
	
	public void setSource(){
		string str = TResources.loadText("conf/alliancelimits_c","xml");
		XmlParser.XMLParser xmlparser = new XmlParser.XMLParser();
		XmlParser.XMLNode xml = xmlparser.Parse( str );
		XmlParser.XMLNodeList nodeList = xml.GetNodeList ("AllianceLimits_Tab>0>AllianceLimits");
		int n = nodeList.Count;
		// Rows follow XML order; more than 16 nodes overflow the table, and fewer leave the
		// remaining rows as zeros.
		for (int i = 0; i < n ; i++) {
			XmlParser.XMLNode node = nodeList[i] as XmlParser.XMLNode;
			_array [i,0] = int.Parse(node.GetValue("alliancelimits_id>0>_text"));
			_array [i,1] = int.Parse(node.GetValue("lliancelimits_rank1>0>_text"));
			_array [i,2] = int.Parse(node.GetValue("lliancelimits_rank2>0>_text"));
			_array [i,3] = int.Parse(node.GetValue("lliancelimits_rank3>0>_text"));
			_array [i,4] = int.Parse(node.GetValue("lliancelimits_rank4>0>_text"));
			_array [i,5] = int.Parse(node.GetValue("lliancelimits_rank5>0>_text"));			
		}
	}	
}
