/*
 * Lazily created shared instance holding state for viewing another player's hero and comments: the
 * user ids whose hero properties and comments are shown, and the loaded speak list. Setting
 * deleteCommentInstID also dispatches DELETE_COMMENT with the new id.
 */
using System.Collections.Generic;
using data;
using UnityEngine;

public class HeroSession : TEventDispatcher
{
	public const string DELETE_COMMENT = "DELETE_COMMENT";
	
	
	private static HeroSession _instance;
	private int _heroPropertyUserID;
	private int _commentUserID;
	private int _deleteCommentInstID;
	private List<UserSpeakInfo> _usInfoList;
	
	public HeroSession()
	{
	}
	
	public static HeroSession instance
	{
		get{
			if(_instance == null)
			{
				_instance = new HeroSession();
			}
			return _instance;
		}
	}
	
	//get set
	public int heroPropertyUserID
	{
		get{
			return _heroPropertyUserID;
		}
		set{
			_heroPropertyUserID = value;
		}
	}
	
	public int commentUserID
	{
		get{
			return _commentUserID;
		}
		set{
			_commentUserID = value;
		}
	}
	
	public int deleteCommentInstID
	{	
		get{
			return _deleteCommentInstID;
		}
		set{
			_deleteCommentInstID = value;
			// Fires on every set, even when the id is unchanged.
			dispatchEvent(DELETE_COMMENT,_deleteCommentInstID);
		}
	}
	
	public List<UserSpeakInfo> usInfoList
	{
		get{
			return _usInfoList;
		}
		set{
			_usInfoList = value;
		}
	}
}
