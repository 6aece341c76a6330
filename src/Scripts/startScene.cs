/*
 * Drives the menu scenes. Start loads the saved level and score from PlayerPrefs into static
 * nodeGenerator fields. Each frame, a left click casts a ray from mCamIN, and the tag of the
 * object hit either loads a scene or changes a game setting within set bounds. Escape quits on the
 * first scene in the build and returns to "0_splash" from any other scene.
 */
using System;
using UnityEngine;

[Serializable]
public class startScene : MonoBehaviour
{
	public Texture2D labTex;

	public Camera mCamIN;

	public GUIStyle allStyle;

	public bool haskey;

	public string prfkey;

	public bool hasScore;

	public string hasScoreKey;

	public AudioSource au;

	public startScene()
	{
		prfkey = "level";
		hasScoreKey = "Score";
	}

	public virtual void Start()
	{
		au = GetComponent<AudioSource>();
		// On a first run the level is set to 1 and saved, so later reads of "level" find a value.
		haskey = PlayerPrefs.HasKey("level");
		if (haskey)
		{
			nodeGenerator.level = PlayerPrefs.GetInt("level");
		}
		if (!haskey)
		{
			nodeGenerator.level = 1;
			PlayerPrefs.SetInt("level", nodeGenerator.level);
		}
		hasScore = PlayerPrefs.HasKey("Score");
		// This tests the key name string, not hasScore; with the constructor value "Score" the
		// saved score is read, and GetInt returns 0 if the key is absent.
		if (!string.IsNullOrEmpty(hasScoreKey))
		{
			nodeGenerator.allScore = PlayerPrefs.GetInt("Score");
		}
		if (string.IsNullOrEmpty(hasScoreKey))
		{
			nodeGenerator.allScore = 0;
			PlayerPrefs.SetInt("Score", nodeGenerator.allScore);
		}
	}

	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			clContrl();
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Scene index 0 is the first scene in the build settings.
			if (Application.loadedLevel == 0)
			{
				Application.Quit();
			}
			if (Application.loadedLevel != 0)
			{
				Application.LoadLevel("0_splash");
			}
		}
	}

	public virtual void clContrl()
	{
		RaycastHit raycastHit;
		Ray ray = mCamIN.ScreenPointToRay(Input.mousePosition);
		// Only objects with colliders can be hit. The tests below are separate ifs, but each
		// object has one tag, so at most one of them matches.
		if (Physics.Raycast(ray, out raycastHit))
		{
			if (raycastHit.transform.CompareTag("goStartButton"))
			{
				Application.LoadLevel("1_start");
			}
			if (raycastHit.transform.CompareTag("playBut"))
			{
				Application.LoadLevel("2_lSel");
			}
			if (raycastHit.transform.CompareTag("setBut"))
			{
				Application.LoadLevel("7_setts");
			}
			if (raycastHit.transform.CompareTag("credBut"))
			{
				Application.LoadLevel("8_credits");
			}
			if (raycastHit.transform.CompareTag("freeplayBut"))
			{
				Application.LoadLevel("6_fPlay");
			}
			// A new game resets every setting to its starting value and clears all saved prefs. It
			// then writes score 0 and level 1 back before loading the main scene.
			if (raycastHit.transform.CompareTag("newgameBut"))
			{
				// Records the start time as whole seconds since the application started.
				nodeGenerator.start_TT = (int)Time.time;
				nodeGenerator.arcade = true;
				nodeGenerator.level = 1;
				nodeGenerator.outLink = 2;
				nodeGenerator.nCount = 3;
				nodeGenerator.bombCount = 1;
				nodeGenerator.allScore = 0;
				PlayerPrefs.DeleteAll();
				PlayerPrefs.SetInt("Score", nodeGenerator.allScore);
				PlayerPrefs.SetInt("level", nodeGenerator.level);
				Application.LoadLevel("3_main");
			}
			// Continuing reloads the score and level from prefs but keeps the current node, link
			// and bomb settings.
			if (raycastHit.transform.CompareTag("contBut"))
			{
				nodeGenerator.start_TT = (int)Time.time;
				nodeGenerator.arcade = true;
				nodeGenerator.allScore = PlayerPrefs.GetInt("Score");
				nodeGenerator.level = PlayerPrefs.GetInt("level");
				nodeGenerator.allScore = PlayerPrefs.GetInt("Score");
				Application.LoadLevel("3_main");
			}
			if (raycastHit.transform.CompareTag("endBut"))
			{
				Application.LoadLevel("3_main");
			}
			if (raycastHit.transform.CompareTag("nextBut"))
			{
				nodeGenerator.start_TT = (int)Time.time;
				nodeGenerator.arcade = true;
				Application.LoadLevel("3_main");
			}
			if (raycastHit.transform.CompareTag("startFreePlay"))
			{
				nodeGenerator.start_TT = (int)Time.time;
				// Free play is the only start path that sets arcade to false.
				nodeGenerator.arcade = false;
				Application.LoadLevel("3_main");
			}
			// Plus stops at 20 and minus stops at 4, so nCount stays between 4 and 20 here; at 20
			// a plus click does nothing and plays no sound.
			if (raycastHit.transform.CompareTag("nPl") && nodeGenerator.nCount < 20)
			{
				au.Play();
				nodeGenerator.nCount = nodeGenerator.nCount + 1;
			}
			if (raycastHit.transform.CompareTag("nMn") && nodeGenerator.nCount > 4)
			{
				au.Play();
				nodeGenerator.nCount = nodeGenerator.nCount - 1;
			}
			// Bombs can rise only while they are fewer than nCount, so with 5 nodes the most is 5;
			// minus stops at 1.
			if (raycastHit.transform.CompareTag("bPl") && nodeGenerator.bombCount < nodeGenerator.nCount)
			{
				au.Play();
				nodeGenerator.bombCount = nodeGenerator.bombCount + 1;
			}
			if (raycastHit.transform.CompareTag("bMn") && nodeGenerator.bombCount > 1)
			{
				au.Play();
				nodeGenerator.bombCount = nodeGenerator.bombCount - 1;
			}
			// Links stay between 1 and 3.
			if (raycastHit.transform.CompareTag("lPl") && nodeGenerator.outLink < 3)
			{
				au.Play();
				nodeGenerator.outLink = nodeGenerator.outLink + 1;
			}
			if (raycastHit.transform.CompareTag("lMn") && nodeGenerator.outLink > 1)
			{
				au.Play();
				nodeGenerator.outLink = nodeGenerator.outLink - 1;
			}
			if (raycastHit.transform.CompareTag("inToggle"))
			{
				au.Play();
				if (nodeGenerator.showNodeCount)
				{
					nodeGenerator.showNodeCount = false;
				}
				else
				{
					nodeGenerator.showNodeCount = true;
				}
			}
		}
	}

	public virtual void OnGUI()
	{
	}

	public virtual void Main()
	{
	}
}
