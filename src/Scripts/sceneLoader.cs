using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class sceneLoader : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
