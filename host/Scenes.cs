// The game's nine scenes, built in code in build order (no Unity scene or prefab files): each holds only the objects and
// field values that its scripts look up, bind or hit. A GameObject made here is a prefab until it is put in the scene.
using System;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		// Each scene name is paired with the method that builds it. Program.Main loads 0_splash by
		// this name, and the plain menu scenes differ only in which buttons Menu lays out.
		Scene.Add("0_splash", Splash);
		Scene.Add("1_start", () => Menu(0, "playBut", "freeplayBut", "setBut", "credBut"));
		Scene.Add("2_lSel", () => Menu(0, "newgameBut", "contBut"));
		Scene.Add("3_main", Game);
		Scene.Add("4_win", Win);
		Scene.Add("5_end", () => Menu(0, "endBut"));
		Scene.Add("6_fPlay", FreePlay);
		Scene.Add("7_setts", () => Menu(0).gameObject.Add<settingsGUI>());
		Scene.Add("8_credits", Credits);
	}

	/// <summary>
	/// This extension lets builders chain setup: AddComponent returns a Component, and the cast
	/// gives the concrete type so its fields can be set directly.
	/// </summary>
	static T Add<T>(this GameObject g) where T : Component { return (T)g.AddComponent(typeof(T)); }

	static GameObject Put(GameObject g)
	{
		// Only objects added to Scene.objects are scene roots that Program.Show lists. Anything
		// built but not put here stays out of the scene, either as a prefab or as a child reached
		// through its parent.
		Scene.objects.Add(g);
		return g;
	}

	static GameObject Make(string name, Vector3 position, GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		// The local position is set before parenting, and SetParent is called with false, so the
		// position given is an offset from the parent rather than a world point.
		g.transform.localPosition = position;
		if (parent != null)
			g.transform.SetParent(parent.transform, false);
		return g;
	}

	static GameObject Text(string name, Vector3 position, string text = "", GameObject parent = null)
	{
		GameObject g = Make(name, position, parent);
		// Children are not put, because their root already carries them.
		if (parent == null)
			Put(g);
		g.Add<TextMesh>().text = text;
		return g;
	}

	// Every scene's "Main Camera", and its buttons in a row: objects whose name and tag are the same word, with a collider.
	static Camera Menu(float y, params string[] buttons)
	{
		GameObject g = Put(Make("Main Camera", new Vector3(0, 0, -10)));
		Camera camera = g.Add<Camera>();
		g.Add<AudioSource>();
		startScene start = g.Add<startScene>();
		start.mCamIN = camera;
		start.allStyle = new GUIStyle();
		for (int i = 0; i < buttons.Length; i++)
		{
			// Buttons sit 1.5 apart, centred on x 0. With four buttons, i - 1.5 gives -1.5, -0.5,
			// 0.5 and 1.5, so x is -2.25, -0.75, 0.75 and 2.25.
			GameObject button = Put(Make(buttons[i], new Vector3((i - (buttons.Length - 1) / 2f) * 1.5f, y, 0)));
			// Name and tag are the same word, so a lookup by either one finds the button.
			button.tag = buttons[i];
			button.Add<SphereCollider>();
		}
		return camera;
	}

	static void Splash()
	{
		Menu(-2, "goStartButton");
		Put(Make("helper", new Vector3(-3, 2, 0))).Add<helper>();
		Put(Make("mRotation", new Vector3(0, 2, 0))).Add<mRotation>().speed = 45;
		GameObject skinned = Put(Make("bakingSkinned", new Vector3(3, 2, 0)));
		skinned.Add<SkinnedMeshRenderer>();
		skinned.Add<bakingSkinned>().mat = new Material { name = "bakedMaterial" };
	}

	static void Win()
	{
		Menu(-2, "nextBut");
		scoreControl score = Put(Make("scoreControl", Vector3.zero)).Add<scoreControl>();
		score.globScore = Text("globScore", new Vector3(-3, 3, 0));
		score.localScore = Text("localScore", new Vector3(3, 3, 0));
		informerWinScene informer = Put(Make("informerWinScene", Vector3.zero)).Add<informerWinScene>();
		informer.bmbs3dText = Text("bmbs3dText", new Vector3(-3, 1, 0));
		informer.nds3dText = Text("nds3dText", new Vector3(3, 1, 0));
	}

	static void FreePlay()
	{
		Menu(-2, "nPl", "nMn", "bPl", "bMn", "lPl", "lMn", "inToggle", "startFreePlay");
		fpPanel panel = Put(Make("fpPanel", Vector3.zero)).Add<fpPanel>();
		panel.fpPanNodes = Text("fpPanNodes", new Vector3(-4.5f, 1, 0));
		panel.fpPanBombs = Text("fpPanBombs", new Vector3(-1.5f, 1, 0));
		panel.fpPanLinks = Text("fpPanLinks", new Vector3(1.5f, 1, 0));
		panel.fpPanToggle = Text("fpPanToggle", new Vector3(4.5f, 1, 0));
	}

	static void Credits()
	{
		string[] buttons = { "ruBut", "enBut", "nexBut", "bckBut" };
		Menu(3, buttons).gameObject.Add<nextScene>();
		GameObject en = Text("panel_EN", new Vector3(0, 0, 0), "EN"), ru = Text("panel_RU", new Vector3(0, 0, 30), "RU");
		foreach (string button in buttons)
		{
			// GameObject.Find finds the buttons that Menu has just put. Each button gets its own
			// langControl, and all of them share the same two panels.
			langControl control = GameObject.Find(button).Add<langControl>();
			control.panel_EN = en;
			control.panel_RU = ru;
		}
	}

	static void Game()
	{
		Camera camera = Menu(0);
		camera.gameObject.Add<tapCam>();
		nodeGenerator generator = camera.gameObject.Add<nodeGenerator>();
		generator.mCam = camera;
		// Any copy made by Instantiate keeps the node tag and gets its own copy of each component
		// added here.
		generator.nodePref = new GameObject("nodePref") { tag = "node" };
		generator.nodePref.Add<SphereCollider>();
		generator.nodePref.Add<nodeAudio>();
		generator.nodePref.Add<AudioSource>();
		generator.lineCnct = new GameObject("lineCnct");
		Make("lTarget", Vector3.zero, generator.lineCnct);
		generator.tPlane = new GameObject("tPlane");
		foreach (string corner in new[] { "s01", "s02", "s03" })
			Make(corner, Vector3.zero, generator.tPlane);
		generator.nullMarker = new GameObject("nullMarker");
		generator.free = Marker("free");
		generator.bomb = Marker("bomb");
		generator.bomb.Add<bombMarkAudio>();
		generator.bomb.Add<AudioSource>();
		generator.freeF = Flag("freeF");
		generator.bombF = Flag("bombF");
		generator.selcF = Flag("selcF");
		generator.linkMarker = new GameObject("linkMarker") { tag = "sM" };
		generator.detonator = new GameObject("detonator");
		// Reflection fills rM_03max to rM_13max, since n.ToString("00") pads 3 to "03". If
		// nodeGenerator lacks one of these field names, GetField returns null and SetValue then
		// throws.
		for (int n = 3; n <= 13; n++)
			typeof(nodeGenerator).GetField("rM_" + n.ToString("00") + "max").SetValue(generator, Crystal(n));
		generator.rM_20max = Crystal(20);
		generator.mMarker = Put(Make("mMarker", Vector3.zero));
		string[] texts = { "nodes3dText", "bombs3dText", "level3dText", "textBombs", "textNums", "timeInfo", "timeBest" };
		// The seven texts are children of the camera, so these are camera-local offsets. x runs
		// -45, -30 and so on up to 45 (i = 6 gives 45), y is 45 for the first three and -45 for
		// the rest, and all sit at z 110.
		for (int i = 0; i < texts.Length; i++)
			typeof(nodeGenerator).GetField(texts[i]).SetValue(generator, Text(texts[i], new Vector3(-45 + 15 * i, i < 3 ? 45 : -45, 110), "", camera.gameObject));
		generator.textureLabel = Blank("textureLabel");
		generator.textureLabelBack = Blank("textureLabelBack");
		generator.gameOver = Blank("gameOver");
		generator.gameWin = Blank("gameWin");
		// This makes one blank texture for each slot of the bConnect array that nodeGenerator
		// already holds.
		for (int i = 0; i < generator.bConnect.Length; i++)
			generator.bConnect[i] = Blank("bConnect " + i);
	}

	static Texture2D Blank(string name) { return new Texture2D { name = name }; }

	// A revealed marker: it turns to the camera, and its number shows on lAnchor/Plane.
	static GameObject Marker(string name)
	{
		GameObject marker = new GameObject(name);
		marker.transform.localScale = Vector3.zero;
		marker.Add<lookatCam>();
		// The chain is marker, then lAnchor, then Plane, and the Plane's renderer gets a material
		// named after the marker.
		Make("Plane", Vector3.zero, Make("lAnchor", Vector3.zero, marker)).Add<MeshRenderer>().material = new Material { name = name };
		return marker;
	}

	static GameObject Flag(string name)
	{
		GameObject flag = new GameObject(name);
		flag.transform.localScale = Vector3.zero;
		flag.Add<scaller>();
		return flag;
	}

	// n points spread over a sphere round the origin, and a small core that a tap off the nodes hits.
	static GameObject Crystal(int n)
	{
		GameObject crystal = new GameObject("rM_" + n);
		crystal.Add<SphereCollider>().radius = 1;
		for (int i = 0; i < n; i++)
		{
			// Heights y are spread evenly from near 1 to near -1, and r is the ring radius at that
			// height, so each point lies on the unit sphere. The angle grows by 2.4 radians each
			// step. For n = 4, i = 0 gives y 0.75, r about 0.661 and a 0.
			float y = 1 - 2 * (i + 0.5f) / n, r = (float)Math.Sqrt(1 - y * y), a = i * 2.4f;
			// Scaling by 20 puts each point 20 from the crystal's centre, well outside its
			// radius-1 collider.
			Make("point" + i, new Vector3(r * (float)Math.Cos(a), y, r * (float)Math.Sin(a)) * 20, crystal).tag = "points";
		}
		return crystal;
	}
}
