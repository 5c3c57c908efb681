/*
 * Picks a login or chat server address and reports it through onResult, then destroys its own
 * GameObject. With automatic choice off it reports the configured address at once. Otherwise it
 * uses ipList, or a server list downloaded as XML when ipList is empty, and pings every address in
 * parallel. Once replies arrive it sorts them by round-trip time and returns the first address
 * that accepts a TCP connection on the matching port. A null result means no network, a failed
 * download or a ten-second timeout; an empty string means no replying address accepted a
 * connection.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Net.Sockets;

public enum IPType
{
	Login,
	Chat
}

public class PingIP : MonoBehaviour {

	public List<string> ipList = new List<string>();
	private List<PingVO> results = new List<PingVO>();
	public Action<string> onResult;
	public IPType type;

	private bool _pingStarted = false;
	private int _pingedNum;
	private float _startTime;

	/// <summary>
	/// Creates a fresh GameObject carrying the component and sets type and callback before Unity
	/// calls Start, so Start sees both.
	/// </summary>
	public static PingIP ping(IPType t,Action<string> callBack)
	{
		string goName = (t == IPType.Login) ? "PingIPLogin" : "PingIPChat";
		GameObject go = new GameObject(goName, new Type[] { typeof(PingIP) });
		go.GetComponent<PingIP>().type = t;
		go.GetComponent<PingIP>().onResult = callBack;
		return go.GetComponent<PingIP>();	
	}
	
	// Use this for initialization
	void Start() {


		if(GameConfig.autoChooseServer == false)
		{
			if(onResult != null)
			{
				if(type == IPType.Login)
				{
					onResult(GameConfig.IP);
				}
				else
				{
					onResult(GameConfig.CHAT_IP);
				}
			}
			
			Destroy(this.gameObject);
			return;
		}

        // Starts as true, so only NotReachable counts as offline and any other reachability value
        // lets the lookup go on.
        var isInternetAvailable = true;
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            isInternetAvailable = true;
        else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            isInternetAvailable = true;
        else if (Application.internetReachability == NetworkReachability.NotReachable)
            isInternetAvailable = false;

        if ( isInternetAvailable == false) {
			InternetIsNotAvailable ();
			return;
		}
		if (ipList == null || ipList.Count <= 0) {
			StartCoroutine(loadSerXML());	
		} else {
			startPing();
		}
	}
	
	private IEnumerator loadSerXML()
	{
		// The random query value makes each request URL different, so a cached copy of the server
		// list is unlikely to be served.
		WWW www = new UnityEngine.WWW(GameConfig.SERVER_CONF_URL+"?a="+UnityEngine.Random.Range(0, 1.0f));
        yield return www;
        if (www.error == null)
        {
			parseSerXML(www.text);	
		}
		else
		{
			DebugUtil.Log(www.error);
			GameHint.show(LM.getText("com@loadSerXMLFail"),null); 
			InternetIsNotAvailable();
		}
	
	}
	
	private void parseSerXML(string xml)
	{
		XmlParser.XMLParser parser = new XmlParser.XMLParser();
		
		XmlParser.XMLNode node = parser.Parse(xml);
		
		string m_running = node.GetValue("Servers>0>running>0>_text");
		
		
		// A running value of "0" stops only the login lookup: it hides the loading stage and shows
		// an alert whose confirm quits the game, without calling onResult or destroying this
		// object.
		if(type == IPType.Login && m_running == "0")
		{
			StageLoading.hide();
			Alert.Show((p)=>{new QuitGameCommand().excute();},LM.getText("com@serverIsDown"));
			return;
		}
		XmlParser.XMLNodeList nodeList;
		if (type == IPType.Login)
		{
			nodeList = node.GetNodeList("Servers>0>login>0>ip");
		}
		else
		{
			nodeList = node.GetNodeList("Servers>0>chat>0>ip");
		}
		
		int count = nodeList.Count;
		ipList = new List<string>();
		
		for(int i = 0;i < count;i++)
		{
			XmlParser.XMLNode n = nodeList[i] as XmlParser.XMLNode;
		
			// Each ip element's text becomes one entry of a new ipList, in document order.
			string ip = n.GetValue("_text");
			
			ipList.Add(ip);
		}

		DebugUtil.Log("get server xml "+ count);
		startPing();
	}

	private void startPing()
	{
		DebugUtil.Log("Start Ping server  "+ type);
		
		// Setting this flag is what lets Update begin its timeout and result checks.
		_pingStarted = true;
		
		results = new List<PingVO>();
		_pingedNum = 0;
		_startTime = Time.time;
		// One coroutine per address, all running at once; each adds to results only on a reply and
		// always increments _pingedNum when done.
		for (int i = 0; i < ipList.Count; i++) {
			StartCoroutine(testConnect(new Ping(ipList[i])));	
		}
	}

	private IEnumerator testConnect(Ping ping)
	{
		while (!ping.isDone) {
			yield return null;	
		}
		
		// A negative time marks a ping with no reply, so that address never enters results but
		// still counts toward _pingedNum.
		if(ping.time >= 0)
		{
			PingVO vo = new PingVO();
			vo.ip = ping.ip;
			vo.time = ping.time;
			results.Add(vo);
		}
		
		_pingedNum ++;
	}
	
	// Update is called once per frame
	void Update () {
		if(_pingStarted == false)
			return;
		
		// Checked before the results test, so once 10 seconds pass with no reply at all the lookup
		// ends with null.
		if(Time.time - _startTime >= 10)
		{
			if(onResult != null)
				onResult(null);
			Destroy(this.gameObject);
			return;
		}
		
		
		// Nothing is decided until one reply exists; then it settles after 2 seconds or when every
		// ping has finished. Example: 3 addresses, two replies by 0.5 s, third still pending, so
		// it settles at 2 s with two entries.
		if(results.Count <= 0)
			return;
			
		if(Time.time - _startTime >= 2 || _pingedNum >= ipList.Count)
		{
			
			// Ascending time order makes CheckPort try the fastest address first.
			results.Sort(Comparison);
			DebugUtil.Log(" *********************************************************************************Pinged server result start********************************************************************************");
			for(int i = 0; i < results.Count; i ++)
			{
				DebugUtil.Log(" Pinged server result   "+ results[i].ip + "        " + results[i].time);
			}
            DebugUtil.Log(" *********************************************************************************Pinged server result end********************************************************************************");

            if (onResult != null)
			{
				onResult(CheckPort(results));
			}
			
			Destroy(this.gameObject);
			
		}
	}

	/// <summary>
	/// Walks the sorted list and returns the first address whose TCP connect to the login or chat
	/// port succeeds; each Connect call is synchronous and runs inside Update.
	/// </summary>
	private string CheckPort(List<PingVO> pPingVOList)
	{
		foreach(PingVO vo in pPingVOList)
		{
			int nPort = 80;
			if (type == IPType.Login) {
			    nPort = GameConfig.PORT;
			}
			else {
                nPort = GameConfig.CHAT_PORT;
			}

            if (OnCheckPort (vo.ip, nPort))
			{
				return vo.ip;
			}
		}
		return string.Empty;
	}

    private bool OnCheckPort(string strIP, int nPort)
	{
		bool bFlag = false;
		DebugUtil.Log("Check Server IP : " + strIP +  " Port : " + nPort);
		
		// The finally block closes the client whether Connect succeeded or threw; a thrown
		// exception is logged and counted as a closed port.
		TcpClient tcpCls = new TcpClient();
		try
		{
			tcpCls.Connect(strIP, nPort);
			if (tcpCls.Connected)
			{
				bFlag = true;
			}
			else
			{
				DebugUtil.Log("Server IP : " + strIP +  " Port : " + nPort + "Not Open!!!");
			}
		}
		catch( Exception ex)
		{
			DebugUtil.Log(ex.Message);
		}
		finally
		{
			DebugUtil.Log("Ping Tcp Close!");
			tcpCls.Close();
		}
		return bFlag;

	}

	/// <summary>
	/// Shared by the no-reachability path and the failed-download path: reports null, then removes
	/// the object.
	/// </summary>
	private void InternetIsNotAvailable()
	{
		DebugUtil.Log("No Internet :(");
		
		if (onResult != null)
		{
			onResult (null);
		}
		
		Destroy (this.gameObject);
	}
	
	void OnDestroy()
	{
		onResult = null;
	}
    private static int Comparison(PingVO p1, PingVO p2)
    {
        // Example: times 30 and 45 give -1, so the 30 ms entry sorts first; equal times give 0.
        return p1.time < p2.time ? -1 : p1.time <= p2.time ? 0 : 1;
    }
}

/// <summary>
/// One replying address and its round-trip time as reported by Ping.time.
/// </summary>
class PingVO
{
	public string ip;
	public int time;
}
