/*
 * Checks the game's rules, partly through play and partly by calling nodeGenerator's level, score
 * and best-time methods directly. The played tests use Play's helpers and its default counts of 4
 * nodes, 1 bomb and 1 link.
 */
using UnityEngine;
using Xunit;

// The game's rules: the long press, losing, the free-play bounds, the level table, the score and the best time.
public class RuleTests : Play
{
	/// <summary>
	/// A generator on its own new GameObject lets LevelStates, ScoreCounter and the best-time
	/// methods be called without loading a scene.
	/// </summary>
	static nodeGenerator Detached() { return (nodeGenerator)new GameObject("rules").AddComponent(typeof(nodeGenerator)); }

	[Fact]
	public void OnlyALongPressOnAFlaggedSelectedNodeCommitsIt()
	{
		NewGame();
		int free = Find(n => !n.danger);
		Node node = Nodes[free];
		// A hold on an unselected node leaves state 0, and a hold after one tap gives state 1.
		Run("hold " + free);
		Assert.Equal(0, node.state);
		Run("click " + free, "hold " + free);
		Assert.Equal(1, node.state);
		// With the free flag, a hold reveals the node: its plane shows the bConnect texture for
		// its bombs count, and nothing explodes.
		Run("click " + free, "hold " + free);
		Assert.Equal("bConnect " + node.bombs, node.marker.transform.Find("lAnchor/Plane").GetComponent<Renderer>().material.mainTexture.name);
		Assert.Equal(0, Count("detonator(Clone)"));
		// A tap on the revealed node then sets state 102.
		Run("click " + free);
		Assert.Equal(102, node.state);
	}

	[Fact]
	public void MarkingAFreeNodeLosesAndFreePlayGoesBackToItsSetup()
	{
		Load("6_fPlay");
		Run("click startFreePlay");
		int free = Find(n => !n.danger);
		// Flagging a free node as a bomb loses. A bomb marker and a detonator appear, no win
		// button is drawn, and in free play gameOver returns to the setup scene.
		Commit(free, true);
		Assert.Equal(("bomb(Clone)", 1), (Nodes[free].marker.name, Count("detonator(Clone)")));
		Assert.False(Drawn("gameWin"));
		Run("click gameOver");
		Assert.Equal("6_fPlay", Scene.name);
	}

	[Fact]
	public void FreePlayButtonsStopAtTheirBounds()
	{
		Load("6_fPlay");
		// Minus clicks at Play's defaults leave the values unchanged.
		Run("click nMn", "click bMn", "click lMn");
		Assert.Equal((4, 1, 1), (nodeGenerator.nCount, nodeGenerator.bombCount, nodeGenerator.outLink));
		// The plus buttons stop at 4 bombs, 20 nodes and 3 links.
		nodeGenerator.bombCount = 4;
		Run("click bPl");
		Assert.Equal(4, nodeGenerator.bombCount);
		nodeGenerator.nCount = 20;
		nodeGenerator.outLink = 3;
		Run("click nPl", "click lPl");
		Assert.Equal((20, 3), (nodeGenerator.nCount, nodeGenerator.outLink));
	}

	[Fact]
	public void LevelTableAndScoreFormula()
	{
		nodeGenerator generator = Detached();
		nodeGenerator.level = 2;
		generator.LevelStates();
		Assert.Equal((3, 3, 1), (nodeGenerator.nCount, nodeGenerator.bombCount, nodeGenerator.outLink));
		nodeGenerator.level = 30;
		generator.LevelStates();
		Assert.InRange(nodeGenerator.nCount, 13, 19);
		Assert.InRange(nodeGenerator.bombCount, 5, nodeGenerator.nCount - 3);
		Assert.InRange(nodeGenerator.outLink, 2, 4);
		nodeGenerator.arcade = true;
		nodeGenerator.level = 99;
		nodeGenerator.nCount = 10;
		nodeGenerator.outLink = 3;
		nodeGenerator.allScore = 100;
		nodeGenerator.start_TT = 0;
		nodeGenerator.end_TT = 65;
		// Arcade level 99 over 65 seconds scores 30159, which added to the 100 already banked
		// gives 30259, and it resets the level to 1. A zero-second run then scores 6200 and
		// advances the level to 2.
		generator.ScoreCounter();
		Assert.Equal((30159, 30259, 1), (nodeGenerator.levelScore, PlayerPrefs.GetInt("Score"), nodeGenerator.level));
		nodeGenerator.end_TT = 0;
		generator.ScoreCounter();
		Assert.Equal((6200, 2), (nodeGenerator.levelScore, nodeGenerator.level));
	}

	[Fact]
	public void BestTimeIsKeptOnlyWhenAWinIsFaster()
	{
		nodeGenerator generator = Detached();
		// The key 4,1,1 matches Play's default counts. A five-second run keeps the saved two
		// seconds, while a one-second run replaces it.
		PlayerPrefs.SetFloat("4,1,1", 2);
		generator.timeStart = Time.time - 5;
		generator.bestTimeSet();
		Assert.Equal("00:02:0", generator.bestTimeGet());
		generator.timeStart = Time.time - 1;
		generator.bestTimeSet();
		Assert.Equal("00:01:0", generator.bestTimeGet());
	}
}
