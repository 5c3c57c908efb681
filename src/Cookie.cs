/*
 * Persists objects in PlayerPrefs. setData serializes a value with protobuf-net, Base64-encodes
 * the bytes and stores the text under a key. getData decodes and deserializes that text. One
 * shared instance is reached through instance and is created on first access.
 */
using UnityEngine;
using System.IO;
using System;
using ProtoBuf;

public class Cookie
{
	public const string VERSION_DATA = "VERSION_DATA";
	public const string SETTING_DATA = "SETTING_DATA";
	public const string USER_DATA = "USER_DATA";
	private static Cookie _instance;

	public Cookie ()
	{
	}

	public static Cookie instance {
		get {
			if (_instance == null)
				_instance = new Cookie ();
			return _instance;
		}
	}

	public void setData (string key, object value)
	{
		PlayerPrefs.SetString (key, this.ObjectToBase64String (value));
	}

	/// <summary>
	/// Returns default(T) when the key was never stored, for example null for a class or 0 for an
	/// int; otherwise the stored bytes are read back as T.
	/// </summary>
	public T getData<T> (string key)
	{
		if (PlayerPrefs.HasKey (key))
			return Base64StringToObject<T> (PlayerPrefs.GetString (key));
		else
			return default(T);
	}

	private string ObjectToBase64String (object obj)
	{
		MemoryStream stream = new MemoryStream ();
		Serializer.Serialize<object> (stream, obj);
		stream.Position = 0;//重新定位0  
		
		string str = Convert.ToBase64String (stream.ToArray ());
		
		return str;
	}

	private T Base64StringToObject<T> (string str)
	{
		byte[] bytes = Convert.FromBase64String (str);//将base64字符串转换称字节数组  
		
		MemoryStream fram = new MemoryStream (bytes);//创建数据  
		
		T info = Serializer.Deserialize<T> (fram);//反序列化创建实体类  
		
		return info;
	}
}
