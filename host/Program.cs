using System;
using UnityEngine;

/// <summary>
/// The start: the host's part of what Unity does (scenes' root objects, settings, the frame loop).
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Application.LoadLevel("InitScene");
		EngineLoop.Run();
	}
}
