/*
 * Ends the game: QuitGameCommand logs out of Facebook if a session exists, then calls
 * Application.Quit on every platform except iPhone. On iPhone it instead creates a QuitGame
 * object, which survives scene loads and allocates textures every frame, keeping all of them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class QuitGame : MonoBehaviour
{
    List<Texture2D> list;
    public QuitGame()
    {}

    void Awake()
    {
        // Kept across scene loads so the allocation continues.
        DontDestroyOnLoad(gameObject);
        list = new List<Texture2D>();
    }
	void Update()
	{
        // Each frame adds thirteen 2048 by 2048 ARGB32 textures with mipmaps, 16 MiB each (2048 ×
        // 2048 × 4 bytes) plus about a third more for mipmaps. All of them stay in the list, so
        // none is released.
        Texture2D a   = new Texture2D(2048, 2048, TextureFormat.ARGB32, true);
        list.Add(a);
        a = new Texture2D(2048, 2048, TextureFormat.ARGB32, true);
        list.Add(a);
        a = new Texture2D(2048, 2048, TextureFormat.ARGB32, true);
        list.Add(a);
        a = new Texture2D(2048, 2048, TextureFormat.ARGB32, true);
        list.Add(a);
        a = new Texture2D(2048, 2048, TextureFormat.ARGB32, true);
        list.Add(a);
        a = new Texture2D(2048, 2048, TextureFormat.ARGB32, true);
        list.Add(a);
        a = new Texture2D(2048, 2048, TextureFormat.ARGB32, true);
        list.Add(a);
        a = new Texture2D(2048, 2048, TextureFormat.ARGB32, true);
        list.Add(a);
        a = new Texture2D(2048, 2048, TextureFormat.ARGB32, true);
        list.Add(a);
        a = new Texture2D(2048, 2048, TextureFormat.ARGB32, true);
        list.Add(a);
        a = new Texture2D(2048, 2048, TextureFormat.ARGB32, true);
        list.Add(a);
        a = new Texture2D(2048, 2048, TextureFormat.ARGB32, true);
        list.Add(a);
        a = new Texture2D(2048, 2048, TextureFormat.ARGB32, true);
        list.Add(a);
        
	}
}
public class QuitGameCommand : ACommand
{
    public override void excute(object param = null)
	{
        // A failing logout is only logged, so the quit below still runs.
        try
        {
            if (FB.IsLoggedIn)
            {
                FB.Logout();
            }
        }
        catch(Exception e)
        {
            DebugUtil.Log(e.Message);
        }
        
        // On iPhone Application.Quit is not called; the QuitGame object is created instead.
        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            Application.Quit();
        }
        else
        {
            GameObject a = new GameObject("QuitGame");
            a.AddComponent<QuitGame>();
        }
		
	}
}
