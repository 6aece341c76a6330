/*
 * Declares a component with empty Start, Update and Main methods.
 */
using System;
using UnityEngine;

[Serializable]
public class selector : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
