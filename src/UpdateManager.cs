using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using clientProto;

/// <summary>
/// Downloads the resources of a newer resource version into persistentDataPath/Resources/, where
/// TResources looks before the built-in ones (LoginView deletes the folder again once the build
/// itself is as new). The version's files are under SOURCE_URL/update/&lt;version&gt;/, listed one
/// path a line (relative to Resources, with extension) in its filelist.txt. When all are written,
/// VERSION_DATA gets the new updatingVer and the list of updated files.
/// </summary>
public class UpdateManager : MonoBehaviour
{
	/// <summary>
	/// Files done and files in all, after each file.
	/// </summary>
	public Action<int, int> onProgress;
	public Action onComplete;

	public void updateToVersion(string serverSourceVer)
	{
		StartCoroutine(download(serverSourceVer));
	}

	IEnumerator download(string serverSourceVer)
	{
		string strURL = GameConfig.SOURCE_URL + "update/" + serverSourceVer + "/";
		WWW pListWWW = new WWW(strURL + "filelist.txt");
		yield return pListWWW;
		if (!string.IsNullOrEmpty(pListWWW.error))
		{
			onError(serverSourceVer, pListWWW.error);
			yield break;
		}

		List<string> pFiles = new List<string>();
		foreach (string strLine in pListWWW.text.Split('\n'))
		{
			if (strLine.Trim() != string.Empty)
			{
				pFiles.Add(strLine.Trim());
			}
		}

		VersionData pVersionData = Cookie.instance.getData<VersionData>("VERSION_DATA");
		for (int i = 0; i < pFiles.Count; i++)
		{
			WWW pWWW = new WWW(strURL + pFiles[i]);
			yield return pWWW;
			if (!string.IsNullOrEmpty(pWWW.error))
			{
				onError(serverSourceVer, pWWW.error);
				yield break;
			}

			string strPath = Application.persistentDataPath + "/Resources/" + pFiles[i];
			Directory.CreateDirectory(Path.GetDirectoryName(strPath));
			File.WriteAllBytes(strPath, pWWW.bytes);
			if (!pVersionData.fileList.Contains(pFiles[i]))
			{
				pVersionData.fileList.Add(pFiles[i]);
			}
			if (onProgress != null)
			{
				onProgress(i + 1, pFiles.Count);
			}
		}

		pVersionData.updatingVer = serverSourceVer;
		Cookie.instance.setData("VERSION_DATA", pVersionData);
		DebugUtil.Log("updated resources to " + serverSourceVer);
		if (onComplete != null)
		{
			onComplete();
		}
	}

	/// <summary>
	/// The player can only retry: the game goes on with the newer version alone.
	/// </summary>
	void onError(string serverSourceVer, string strError)
	{
		DebugUtil.LogWarning(strError);
		Alert.Show((object pParam) => {
			updateToVersion(serverSourceVer);
		}, LM.getText("com@connectFail"), null, LM.getText("com@retry"));
	}
}
