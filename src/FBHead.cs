/*
 * Shows a Facebook profile picture in img. Setting userID marks the view dirty, and the next
 * Update fetches the Graph picture URL. Sprites are cached by URL in a static dictionary shared by
 * all instances. For the player's own head with login type 1, Start uses the logged-in Facebook
 * id.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class FBHead : MonoBehaviour
{
	public Image img;
	public bool isSelf = false;
	private string _userID;
	private bool _invaidate;

	private static Dictionary<string,Sprite> _texDic = new Dictionary<string,Sprite>();

	void Start () 
	{
		clientProto.UserData userData = Cookie.instance.getData<clientProto.UserData>("USER_DATA");
		if(isSelf && userData.loginType == 1 )
		{
			userID = FB.UserId;
		}
		
	}

	public string userID
	{
		set
		{
			_userID = value;
			_invaidate = true;
		}
		get
		{
			return _userID;
		}
	}


	void Update () 
	{
		if(_invaidate)
			refresh();
	}

	private void refresh()
	{
		_invaidate = false;
		if(userID == null)
			userID = FB.UserId;
		StartCoroutine(UserImage(userID));
	}

	IEnumerator UserImage(string id)
	{	
		var url = "https://graph.facebook.com/" + id + "/picture?type=large";
		// A cached sprite is reused without a request; a failed download is logged and not cached.
		if(_texDic.ContainsKey(url))
		{
			if(img != null)
				img.sprite = _texDic[url];
			yield break;
		}
		WWW www = new WWW(url);
		yield return www;
		if(www.error == null)
		{
			var textFb2 = new Texture2D(128, 128, TextureFormat.RGBA32, false);
			www.LoadImageIntoTexture(textFb2);
			var sprite = Sprite.Create(textFb2, new Rect(0, 0, textFb2.width, textFb2.height), new Vector2());
			if(img != null)
				img.sprite = sprite;
			_texDic[url] = sprite;
		}
		else
		{
			DebugUtil.Log("get fb head erro " + www.error);
		}
	}
}
