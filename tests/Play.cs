using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as the host does: its scene builders, its typed commands and the frame call, from a first launch.
public class Play
{
	// A second at the splash screen first: a tap that lands within 0.3 s of the game's start counts as a short one.
	static Play()
	{
		Scenes.Register();
		Load("0_splash");
		Program.Run("wait 1");
	}

	public Play()
	{
		// Each test gets a fresh temporary prefs file, so saved progress never carries between
		// tests. The setter also drops the cache.
		PlayerPrefs.path = Path.GetTempFileName();
		Scene.quit = false;
		nodeGenerator.level = 1;
		nodeGenerator.nCount = 4;
		nodeGenerator.bombCount = 1;
		nodeGenerator.outLink = 1;
		nodeGenerator.arcade = false;
		nodeGenerator.showNodeCount = true;
	}

	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Scene.Frame();
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Assert.True(Program.Run(command), command);
	}

	protected static void NewGame()
	{
		Load("2_lSel");
		Run("click newgameBut");
	}

	// Selects the node, taps it to the free or the bomb flag, then holds it.
	protected static void Commit(int node, bool asBomb)
	{
		// Bomb: select, free, bomb. Free: select, free.
		for (int taps = asBomb ? 3 : 2; taps > 0; taps--)
			Run("click " + node);
		Run("hold " + node);
	}

	protected static nodeGenerator Generator { get { return GameObject.Find("Main Camera").GetComponent<nodeGenerator>(); } }

	/// <summary>
	/// Nodes is not public, so it is read by reflection.
	/// </summary>
	protected static Node[] Nodes { get { return (Node[])typeof(nodeGenerator).GetField("Nodes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Generator); } }

	protected static int Find(Func<Node, bool> which) { return System.Array.FindIndex(Nodes, n => which(n)); }

	protected static int[] Links(Node node) { return Enumerable.Range(0, node.links.length).Select(k => (int)node.links[k]).ToArray(); }

	protected static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }

	/// <summary>
	/// Only top-level scene objects are counted, not children.
	/// </summary>
	protected static int Count(string name) { return Scene.objects.Count(g => g.name == name); }

	protected static bool Drawn(string text) { return GUI.drawn.Any(d => d.Item2 == text); }

	protected static string Output(Action act)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			act();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
