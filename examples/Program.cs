// The host example: does the part of the Unity editor and player. It registers the scenes of both
// parts, loads the one named on the command line (title by default) and runs the commands read from
// stdin, one a line (see README.md).
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Host.Load(args.Length > 0 ? args[0] : "title");
		Host.Run(Console.In);
	}
}
