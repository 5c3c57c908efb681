/*
 * Bundles a load's URL, type and priority with a slot for each kind of loaded payload, as passed
 * to completion callbacks.
 */
using UnityEngine;

public class LoadParam
{
    public LoadFileType eFileType;
    public string strURL;
    public string strText = string.Empty;
    public object pParam;
    public Texture2D pTexture2D;
    public AssetBundle pAssetBundle;
    public string strJsonData;
    public byte[] arrByte;
    public AudioClip pAudioClip;
    public UnityEngine.Object pMainAsset;
    public int nPriority;

}
