using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class settingsGUI : MonoBehaviour
{
	public virtual void OnGUI()
	{
		GUI.BeginGroup(new Rect((float)(Screen.width / 2 - 100), (float)(Screen.height / 2 - 100), 200f, 200f));
		GUI.Box(new Rect(0f, 0f, (float)200, (float)200), "Settings");
		GUI.BeginGroup(new Rect((float)8, (float)30, (float)184, (float)24));
		GUI.Label(new Rect(0f, 0f, (float)128, (float)24), RuntimeServices.op_Addition("Bombs: ", nodeGenerator.bombCount));
		if (GUI.Button(new Rect((float)128, 0f, (float)24, (float)24), "+"))
		{
			nodeGenerator.bombCount = nodeGenerator.bombCount + 1;
		}
		if (GUI.Button(new Rect((float)160, 0f, (float)24, (float)24), "-"))
		{
			nodeGenerator.bombCount = nodeGenerator.bombCount - 1;
		}
		GUI.EndGroup();
		GUI.BeginGroup(new Rect((float)8, (float)62, (float)184, (float)24));
		GUI.Label(new Rect(0f, 0f, (float)128, (float)24), RuntimeServices.op_Addition("Links: ", nodeGenerator.outLink));
		if (GUI.Button(new Rect((float)128, 0f, (float)24, (float)24), "+"))
		{
			nodeGenerator.outLink = nodeGenerator.outLink + 1;
		}
		if (GUI.Button(new Rect((float)160, 0f, (float)24, (float)24), "-"))
		{
			nodeGenerator.outLink = nodeGenerator.outLink - 1;
		}
		GUI.EndGroup();
		GUI.BeginGroup(new Rect((float)8, (float)94, (float)184, (float)24));
		GUI.Label(new Rect(0f, 0f, (float)128, (float)24), RuntimeServices.op_Addition("Nodes: ", nodeGenerator.nCount));
		if (GUI.Button(new Rect((float)128, 0f, (float)24, (float)24), "+"))
		{
			nodeGenerator.nCount = nodeGenerator.nCount + 1;
		}
		if (GUI.Button(new Rect((float)160, 0f, (float)24, (float)24), "-"))
		{
			nodeGenerator.nCount = nodeGenerator.nCount - 1;
		}
		GUI.EndGroup();
		GUI.BeginGroup(new Rect((float)8, (float)124, (float)184, (float)24));
		GUI.Label(new Rect(0f, 0f, (float)128, (float)24), RuntimeServices.op_Addition("ShowInfo: ", nodeGenerator.showNodeCount));
		if (GUI.Button(new Rect((float)128, 0f, (float)56, (float)24), "Toggle"))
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
		GUI.BeginGroup(new Rect((float)8, (float)166, (float)184, (float)24));
		if (GUI.Button(new Rect((float)128, 0f, (float)56, (float)24), "Start"))
		{
			Application.LoadLevel("3_main");
		}
		GUI.EndGroup();
		GUI.EndGroup();
	}

	public virtual void Main()
	{
	}
}
