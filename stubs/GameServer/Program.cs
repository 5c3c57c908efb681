// Stand-in for the game's server: the console program.
using System;

public static class Program
{
	public static void Main(string[] args)
	{
	}
}
