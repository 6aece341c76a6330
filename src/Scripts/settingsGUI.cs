/*
 * Draws a 200 by 200 settings panel with immediate-mode GUI, centered on the screen. The panel
 * edits the static nodeGenerator values for bombs, links and nodes, toggles the node info display
 * and can load the main scene. Each row is a separate group, so the label and button rectangles
 * inside it are relative to that row.
 */
using System;
using UnityEngine;

[Serializable]
public class settingsGUI : MonoBehaviour
{
	public virtual void OnGUI()
	{
		// Subtracting half the panel size from the screen centre centres the panel; e.g. on 800 by
		// 600 it starts at (300, 200).
		GUI.BeginGroup(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 100, 200f, 200f));
		GUI.Box(new Rect(0f, 0f, 200, 200), "Settings");
		// The label takes the first 128 pixels of the 184-pixel row, and the plus and minus
		// buttons sit at 128 and 160.
		GUI.BeginGroup(new Rect(8, 30, 184, 24));
		GUI.Label(new Rect(0f, 0f, 128, 24), "Bombs: " + nodeGenerator.bombCount);
		// These buttons change the value with no upper or lower limit, unlike the menu buttons
		// handled in startScene.clContrl.
		if (GUI.Button(new Rect(128, 0f, 24, 24), "+"))
		{
			nodeGenerator.bombCount = nodeGenerator.bombCount + 1;
		}
		if (GUI.Button(new Rect(160, 0f, 24, 24), "-"))
		{
			nodeGenerator.bombCount = nodeGenerator.bombCount - 1;
		}
		GUI.EndGroup();
		GUI.BeginGroup(new Rect(8, 62, 184, 24));
		GUI.Label(new Rect(0f, 0f, 128, 24), "Links: " + nodeGenerator.outLink);
		if (GUI.Button(new Rect(128, 0f, 24, 24), "+"))
		{
			nodeGenerator.outLink = nodeGenerator.outLink + 1;
		}
		if (GUI.Button(new Rect(160, 0f, 24, 24), "-"))
		{
			nodeGenerator.outLink = nodeGenerator.outLink - 1;
		}
		GUI.EndGroup();
		GUI.BeginGroup(new Rect(8, 94, 184, 24));
		GUI.Label(new Rect(0f, 0f, 128, 24), "Nodes: " + nodeGenerator.nCount);
		if (GUI.Button(new Rect(128, 0f, 24, 24), "+"))
		{
			nodeGenerator.nCount = nodeGenerator.nCount + 1;
		}
		if (GUI.Button(new Rect(160, 0f, 24, 24), "-"))
		{
			nodeGenerator.nCount = nodeGenerator.nCount - 1;
		}
		GUI.EndGroup();
		GUI.BeginGroup(new Rect(8, 124, 184, 24));
		GUI.Label(new Rect(0f, 0f, 128, 24), "ShowInfo: " + nodeGenerator.showNodeCount);
		// The Toggle button is 56 wide, which fills the row from 128 to 184.
		if (GUI.Button(new Rect(128, 0f, 56, 24), "Toggle"))
		{
			if (nodeGenerator.showNodeCount)
			{
				nodeGenerator.showNodeCount = false;
			}
			else
			{
				nodeGenerator.showNodeCount = true;
			}
		}
		GUI.EndGroup();
		GUI.BeginGroup(new Rect(8, 166, 184, 24));
		if (GUI.Button(new Rect(128, 0f, 56, 24), "Start"))
		{
			Application.LoadLevel("3_main");
		}
		GUI.EndGroup();
		// Closes the outer panel group; every BeginGroup here needs a matching EndGroup.
		GUI.EndGroup();
	}

	public virtual void Main()
	{
	}
}
