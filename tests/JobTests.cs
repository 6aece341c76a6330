/*
 * Drives the game through Play's helpers. Each test loads a scene with one frame, issues typed
 * commands through the host's Run, and asserts on what results: the scene name, nodeGenerator's
 * static fields, TextMesh text, saved prefs and the last frame's GUI calls. Run aims each click at
 * an object by name or tag, or else at a GUI element by its text. Every test starts from a fresh
 * temp prefs file and the default counts that Play's constructor sets, so saved values do not
 * carry over between tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each thing a player can do, driven by typed commands.
public class JobTests : Play
{
	[Fact]
	public void MenuButtonsLoadTheirScenesAndEscapeGoesBackOrQuits()
	{
		// Aim tries GameObject.Find and then tags before the last frame's GUI texts, so a scene
		// object and a GUI element with the same name would resolve to the scene object.
		Load("0_splash");
		Run("click goStartButton");
		Assert.Equal("1_start", Scene.name);
		foreach (var (button, scene) in new[] { ("playBut", "2_lSel"), ("setBut", "7_setts"), ("credBut", "8_credits"), ("freeplayBut", "6_fPlay") })
		{
			// Reloading before each button puts every click back on the start menu.
			Load("1_start");
			Run("click " + button);
			Assert.Equal(scene, Scene.name);
		}
		// Escape is in the key list for three frames in a row, but GetKeyDown skips a key that was
		// in the previous frame's list, so this registers as a single press.
		for (int frame = 0; frame < 3; frame++)
		{
			Input.keys.Add(KeyCode.Escape);
			Scene.Frame();
		}
		// LoadLevel only sets the pending scene, so one more frame is needed before the name
		// changes.
		Scene.Frame();
		Assert.Equal("0_splash", Scene.name);
		Assert.False(Scene.quit);
		// On the splash screen a fresh Escape quits instead of going back.
		Run("key Escape");
		Assert.True(Scene.quit);
	}

	[Fact]
	public void LaunchWritesLevelOneThenReadsSavedProgress()
	{
		Load("0_splash");
		// The prefs file starts as an empty temp file, so the launch itself must have written
		// level 1.
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		PlayerPrefs.SetInt("level", 6);
		PlayerPrefs.SetInt("Score", 700);
		// Assigning the path to itself drops the cached dictionary, so the next read comes from
		// the file, as after a restart.
		PlayerPrefs.path = PlayerPrefs.path;
		Load("0_splash");
		Assert.Equal((6, 700), (nodeGenerator.level, nodeGenerator.allScore));
	}

	[Fact]
	public void NewGameClearsPrefsAndStartsLevelOne()
	{
		PlayerPrefs.SetInt("level", 9);
		PlayerPrefs.SetFloat("4,1,1", 3);
		NewGame();
		Assert.Equal("3_main", Scene.name);
		// nCount 3 and outLink 2 differ from Play's defaults of 4 and 1, which shows that level
		// 1's values were applied.
		Assert.Equal((1, 0, 3, 1, 2), (nodeGenerator.level, nodeGenerator.allScore, nodeGenerator.nCount, nodeGenerator.bombCount, nodeGenerator.outLink));
		// The best-time entry for 4,1,1 is gone while Score and level are present again, so the
		// prefs were wiped and then rewritten.
		Assert.False(PlayerPrefs.HasKey("4,1,1"));
		Assert.Equal((true, 1), (PlayerPrefs.HasKey("Score"), PlayerPrefs.GetInt("level")));
		Assert.Equal(new[] { "NODES: 3", "BOMBS: 1", "LEVEL: 1" }, new[] { Text("nodes3dText"), Text("bombs3dText"), Text("level3dText") });
	}

	[Fact]
	public void ContinueBuildsTheSavedLevel()
	{
		PlayerPrefs.SetInt("level", 7);
		PlayerPrefs.SetInt("Score", 500);
		Load("2_lSel");
		Run("click contBut");
		// Level 7 yields eight nodes, both in the private Nodes array and among the objects tagged
		// node.
		Assert.Equal(8, Nodes.Length);
		Assert.Equal(8, GameObject.FindGameObjectsWithTag("node").Length);
		Assert.Equal((1, 2, 500), (Nodes.Count(n => n.danger), nodeGenerator.outLink, nodeGenerator.allScore));
		Assert.Equal("LEVEL: 7", Text("level3dText"));
	}

	[Fact]
	public void GeneratedPuzzleIsAConsistentGraph()
	{
		// The static counts set before loading are read when free play starts: 20 nodes, 5 bombs
		// and at least 3 links each.
		nodeGenerator.nCount = 20;
		nodeGenerator.bombCount = 5;
		nodeGenerator.outLink = 3;
		Load("6_fPlay");
		Run("click startFreePlay");
		Node[] nodes = Nodes;
		Vector3[] points = GameObject.FindGameObjectsWithTag("points").Select(p => p.transform.position).ToArray();
		Assert.Equal(20, nodes.Length);
		for (int i = 0; i < nodes.Length; i++)
		{
			int[] links = Links(nodes[i]);
			// Nodes are named by their index, which is what lets commands such as click 0 aim at
			// them.
			Assert.Equal(i.ToString(), nodes[i].obj.name);
			Assert.Contains(nodes[i].obj.transform.position, points);
			Assert.True(links.Length >= 3);
			Assert.Equal(links.Length, links.Distinct().Count());
			Assert.DoesNotContain(i, links);
			// Links must be symmetric and distinct, and a node never links to itself.
			Assert.All(links, j => Assert.Contains(i, Links(nodes[j])));
			// A node's bombs count equals the number of its neighbours marked danger.
			Assert.Equal(links.Count(j => nodes[j].danger), nodes[i].bombs);
		}
		Assert.Equal(5, nodes.Count(n => n.danger));
		// Count sees only root objects. There is one line object per link entry, which by the
		// symmetry above makes two for each connected pair.
		Assert.Equal(nodes.Sum(n => n.links.length), Count("line"));
		Assert.Equal(new[] { "NODES: 20", "BOMBS: 5", "FREEPLAY" }, new[] { Text("nodes3dText"), Text("bombs3dText"), Text("level3dText") });
	}

	[Fact]
	public void TapsSelectAndCycleFlagsAndATapOffTheNodesDeselects()
	{
		NewGame();
		Node node = Nodes[0];
		Run("click 0");
		// The first tap selects the node. Its marker name takes that prefix, one linkMarker clone
		// appears per link, the text meshes show its bombs count and zero, and a texture label is
		// drawn.
		Assert.StartsWith("АХТУНГ", node.marker.name);
		Assert.Equal(Links(node).Length, Count("linkMarker(Clone)"));
		Assert.Equal((node.bombs.ToString(), "0"), (Text("textBombs"), Text("textNums")));
		Assert.True(Drawn("textureLabel"));
		// Further taps cycle the flag: free, then bomb, then back to the selected marker.
		Run("click 0");
		Assert.Equal("freeF(Clone)", node.marker.name);
		Run("click 0");
		Assert.Equal("bombF(Clone)", node.marker.name);
		Run("click 0");
		Assert.StartsWith("АХТУНГ", node.marker.name);
		// Tapping the object named or tagged crystal, away from the nodes, clears the selection
		// and removes the link markers.
		Run("click crystal");
		Assert.Equal("nullMarker(Clone)", node.marker.name);
		Assert.Equal(0, Count("linkMarker(Clone)"));
	}

	[Fact]
	public void MarkingEveryBombWinsScoresAndPlaysTheSounds()
	{
		NewGame();
		int bomb = Find(n => n.danger);
		// Output swaps the console writer, so the sound lines printed during the commit can be
		// searched.
		string log = Output(() => Commit(bomb, true));
		Assert.Contains("sound: " + bomb, log);
		Assert.Contains("sound: bomb(Clone)", log);
		Assert.Contains("sound: Main Camera", log);
		// The expected score is (3000 / seconds + 100) * 2, with zero seconds counted as one: a
		// zero-second win gives (3000 + 100) * 2 = 6200.
		int seconds = nodeGenerator.end_TT - nodeGenerator.start_TT;
		Run("click gameWin");
		Assert.Equal("4_win", Scene.name);
		Assert.Equal((3000 / (seconds == 0 ? 1 : seconds) + 100) * 2, PlayerPrefs.GetInt("Score"));
		// Winning level 1 saves level 2.
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void RevealingABombExplodesAndEndsTheArcadeGame()
	{
		NewGame();
		int bomb = Find(n => n.danger);
		// Two taps reach the free flag, and the hold then reveals the bomb, leaving a free marker
		// and one detonator.
		Commit(bomb, false);
		Assert.Equal("free(Clone)", Nodes[bomb].marker.name);
		Assert.Equal(1, Count("detonator(Clone)"));
		Run("click gameOver");
		Assert.Equal("5_end", Scene.name);
	}

	[Fact]
	public void EndReplaysTheLevelAndNextStartsTheSavedOne()
	{
		// With arcade set, the end screen's button replays the saved level; with arcade cleared,
		// the win screen's next button starts the saved one.
		nodeGenerator.arcade = true;
		PlayerPrefs.SetInt("level", 4);
		Load("5_end");
		Run("click endBut");
		Assert.Equal("LEVEL: 4", Text("level3dText"));
		PlayerPrefs.SetInt("level", 5);
		nodeGenerator.arcade = false;
		Load("4_win");
		Run("click nextBut");
		Assert.Equal("LEVEL: 5", Text("level3dText"));
	}

	[Fact]
	public void WinScreenCountsUpToTheLevelScore()
	{
		PlayerPrefs.SetInt("Score", 1234);
		nodeGenerator.levelScore = 567;
		Load("4_win");
		Assert.Equal(new[] { "1234", "1", "4" }, new[] { Text("globScore"), Text("bmbs3dText"), Text("nds3dText") });
		// wait 1 runs 29 frames plus the two that every command adds, 31 in all or about 1.03 s,
		// which is enough for the count-up to reach 567.
		Run("wait 1");
		Assert.Equal("567", Text("localScore"));
	}

	[Fact]
	public void FreePlaySetupShowsItsValuesAndStarts()
	{
		Load("6_fPlay");
		// Starting from Play's defaults of 4, 1 and 1, one plus click on each gives 5, 2 and 2,
		// and the toggle's text becomes empty.
		Run("click nPl", "click bPl", "click lPl", "click inToggle");
		Assert.Equal(new[] { "5", "2", "2", "" }, new[] { Text("fpPanNodes"), Text("fpPanBombs"), Text("fpPanLinks"), Text("fpPanToggle") });
		Run("click startFreePlay");
		Assert.Equal(("3_main", "FREEPLAY"), (Scene.name, Text("level3dText")));
	}

	[Fact]
	public void FreePlayTimesTheGameAndShowsTheBestTime()
	{
		Load("6_fPlay");
		Run("click startFreePlay");
		// The fresh prefs file holds no best time for these counts.
		Assert.Equal(" ∞ : ∞ ", Text("timeBest"));
		Run("wait 1");
		// After 31 frames at 1/30 s each, the clock reads just over one second.
		Assert.StartsWith("00:01.", Text("timeInfo"));
		Commit(Find(n => n.danger), true);
		Run("click gameWin", "click startFreePlay");
		// The saved best falls between one and three seconds, shown as minutes, seconds and one
		// more digit.
		Assert.Matches(@"^00:0[1-3]:\d$", Text("timeBest"));
	}

	[Fact]
	public void SettingsChangeTheValuesAndStartTheGame()
	{
		Load("7_setts");
		Assert.True(Drawn("Settings"));
		// "+" and "Toggle" are GUI texts. Clicking them lifts bombs from 1 to 2 and turns the info
		// flag off, and the labels redraw with the new values.
		Run("click +", "click Toggle");
		Assert.Equal((2, false), (nodeGenerator.bombCount, nodeGenerator.showNodeCount));
		Assert.True(Drawn("Bombs: 2") && Drawn("ShowInfo: False"));
		Run("click Start");
		Assert.Equal("3_main", Scene.name);
	}

	[Fact]
	public void InstructionsSwitchLanguageAndPage()
	{
		Load("8_credits");
		Transform en = GameObject.Find("panel_EN").transform, ru = GameObject.Find("panel_RU").transform;
		Run("click ruBut");
		// The language buttons swap which panel sits at z 0 and which sits at z 30.
		Assert.Equal((30f, 0f), (en.localPosition.z, ru.localPosition.z));
		Run("click enBut");
		Assert.Equal((0f, 30f), (en.localPosition.z, ru.localPosition.z));
		// Four next clicks move both panels together to x 60, and four back clicks return them to
		// 0.
		Run("click nexBut", "click nexBut", "click nexBut", "click nexBut");
		Assert.Equal((60f, 60f), (en.localPosition.x, ru.localPosition.x));
		Run("click bckBut", "click bckBut", "click bckBut", "click bckBut");
		Assert.Equal((0f, 0f), (en.localPosition.x, ru.localPosition.x));
	}

	[Fact]
	public void CameraOrbitsWithinItsPitchAndZoomLimits()
	{
		NewGame();
		tapCam orbit = GameObject.Find("Main Camera").GetComponent<tapCam>();
		// Drags far past the limits leave the pitch held at 340 in one direction and 80 in the
		// other.
		Run("drag 0 1000");
		Assert.Equal(340, orbit.transform.eulerAngles.x, 2);
		Run("drag 0 -1000");
		Assert.Equal(80, orbit.transform.eulerAngles.x, 2);
		float yaw = orbit.transform.eulerAngles.y;
		Run("key W");
		Assert.NotEqual(yaw, orbit.transform.eulerAngles.y);
		// A large scroll pins the distance at 80, the opposite end from the 140 reached below.
		Run("scroll 100");
		Assert.Equal(80, orbit.distance);
		// pinch starts two touches 1000 px apart and moves them together. One more frame of two
		// moved touches, both at the origin, brings the distance to 90.
		Run("pinch 1000 0");
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved }, new Touch { phase = TouchPhase.Moved } };
		Scene.Frame();
		Assert.Equal(90, orbit.distance, 2);
		// A huge pinch pins the distance at 140.
		Run("pinch 100000 0");
		Assert.Equal(140, orbit.distance);
	}

	[Fact]
	public void ObjectsSpinAndMarkersTurnAndGrow()
	{
		Load("0_splash");
		Run("wait 1");
		// After a second of frames, the splash objects have turned within these ranges.
		Assert.InRange(GameObject.Find("helper").transform.localEulerAngles.z, 15, 80);
		Assert.InRange(GameObject.Find("mRotation").transform.eulerAngles.y, 40, 50);
		GameObject baked = GameObject.Find("bakingSkinned");
		// The skinned object has been baked into a plain mesh filter and mesh renderer, and its
		// skinned renderer removed.
		Assert.Equal(("bakingSkinned", "bakedMaterial"), (baked.GetComponent<MeshFilter>().mesh.name, baked.GetComponent<MeshRenderer>().material.name));
		Assert.Null(baked.GetComponent<SkinnedMeshRenderer>());
		NewGame();
		int free = Find(n => !n.danger);
		// A selected free node's marker grows to scale 1 within a second.
		Run("click " + free, "wait 1");
		Assert.Equal(1, Nodes[free].marker.transform.localScale.x, 0.01);
		// Once flagged and held, the committed marker settles at scale 0.5, with its z axis
		// pointing in the direction from the origin to the camera.
		Run("click " + free, "hold " + free, "wait 1");
		Transform marker = Nodes[free].marker.transform;
		Assert.Equal(0.5, marker.localScale.x, 0.01);
		Assert.InRange(Vector3.Dot(marker.rotation * new Vector3(0, 0, 1), GameObject.Find("Main Camera").transform.position.normalized), 0.99, 1.01);
	}

	[Fact]
	public void NextttButtonLoadsTheGame()
	{
		Load("8_credits");
		// NEXTTT is found among the scene objects or the GUI texts, and clicking it loads the
		// game.
		Run("click NEXTTT");
		Assert.Equal("3_main", Scene.name);
	}
}
