/*
 * Eases the object's local scale back toward (1, 1, 1) each frame.
 */
using System;
using UnityEngine;

[Serializable]
public class scaller : MonoBehaviour
{
	public virtual void Update()
	{
		// Each frame covers 15% of the remaining gap, so a scale of 2 becomes 1.85, then 1.7225,
		// approaching 1 without reaching it exactly.
		transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(1f, 1f, 1f), 0.15f);
	}

	public virtual void Main()
	{
	}
}
