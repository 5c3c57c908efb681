using System.IO;
using UnityEngine;

/// <summary>
/// Loads assets by Resources-style path ("conf/build_c", "icon/hero/head/12"). A hot-updated copy
/// at persistentDataPath/Resources/&lt;path&gt;.&lt;ext&gt; wins over the built-in asset, so files written
/// by an update replace the shipped ones until LoginView deletes that folder.
/// </summary>
public static class TResources
{
	/// <summary>
	/// The updated file's text, else the built-in TextAsset's text; null when neither exists.
	/// </summary>
	public static string loadText(string path, string ext = "xml")
	{
		string strUpdatedPath = getUpdatedPath(path, ext);
		if (File.Exists(strUpdatedPath))
		{
			return File.ReadAllText(strUpdatedPath);
		}

		TextAsset pTextAsset = Resources.Load<TextAsset>(path);
		if (pTextAsset == null)
		{
			return null;
		}
		return pTextAsset.text;
	}

	/// <summary>
	/// A sprite over the whole updated image, pivot in the centre; else the built-in Sprite.
	/// </summary>
	public static Sprite loadSprite(string path, string ext = "png")
	{
		Texture2D pTexture = loadUpdatedTexture(path, ext);
		if (pTexture != null)
		{
			return Sprite.Create(pTexture, new Rect(0, 0, pTexture.width, pTexture.height), new Vector2(0.5f, 0.5f));
		}
		return Resources.Load<Sprite>(path);
	}

	public static Texture2D loadTexture2D(string path, string ext = "png")
	{
		Texture2D pTexture = loadUpdatedTexture(path, ext);
		if (pTexture != null)
		{
			return pTexture;
		}
		return Resources.Load<Texture2D>(path);
	}

	/// <summary>
	/// Prefabs and other assets an update cannot replace come from Resources only.
	/// </summary>
	public static T Load<T>(string path) where T : Object
	{
		return Resources.Load<T>(path);
	}

	private static string getUpdatedPath(string path, string ext)
	{
		return Application.persistentDataPath + "/Resources/" + path + "." + ext;
	}

	private static Texture2D loadUpdatedTexture(string path, string ext)
	{
		string strUpdatedPath = getUpdatedPath(path, ext);
		if (!File.Exists(strUpdatedPath))
		{
			return null;
		}

		Texture2D pTexture = new Texture2D(2, 2, TextureFormat.RGBA32, false);
		pTexture.LoadImage(File.ReadAllBytes(strUpdatedPath));
		pTexture.name = Path.GetFileName(path);
		return pTexture;
	}
}
