using UnityEngine;
using System.Threading;

public class AsynProxy
{
	protected volatile bool _isReady;
	protected string _xmlText;

	public AsynProxy()
	{
		init();
	}

	/// <summary>
	/// setXMLText runs synchronously and setSource then runs on a background thread. isReady turns
	/// true once setSource has finished on that thread.
	/// </summary>
	protected void init()
	{
		setXMLText();
		parseXMLAsyn();
	}


	/// <summary>
	/// Called from the base constructor, so a subclass override runs before the subclass
	/// constructor body.
	/// </summary>
	protected virtual void setXMLText()
	{
		_xmlText = string.Empty;
	}


	private void parseXMLAsyn()
	{
		Thread thread = new Thread(new ThreadStart(() => { setSource(); _isReady = true; }));
		// A background thread does not keep the process alive at exit.
		thread.IsBackground = true;
		thread.Start();
	}

	public virtual void setSource()
	{
		
	}
		
	public bool isReady{
		get{
			return _isReady;
		}
	}
}
