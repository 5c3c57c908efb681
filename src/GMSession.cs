/*
 * Singleton relay between list items and the GM alert: every assignment to str, even of the same
 * value, dispatches CLICK_RENDER carrying the new string.
 */
using UnityEngine;

public class GMSession : TEventDispatcher
{
	public const string CLICK_RENDER = "CLICK_RENDER";
	
	private static GMSession _instance;
	
	public GMSession() {
	}
	
	public static GMSession instance {
		get {
			if (_instance == null) {
				_instance = new GMSession();
			}
			return _instance;
		}
	}
	
	
	private string _str;
	public string str {
		get { 
			return _str; 
		}
		
		set { 
			_str = value;
			dispatchEvent(CLICK_RENDER,_str);
		}
	}

}
