/*
 * Shows the stored total score once, then spins the level score display through random numbers for
 * 20 frames before it settles on the real level score.
 */
using System;
using UnityEngine;

[Serializable]
public class scoreControl : MonoBehaviour
{
	public GameObject localScore;

	public GameObject globScore;

	public int cicles;

	public virtual void Start()
	{
		// The counter of frames that show random digits.
		cicles = 20;
		globScore.GetComponent<TextMesh>().text = nodeGenerator.allScore + string.Empty;
	}

	public virtual void Update()
	{
		if (cicles > 0)
		{
			cicles--;
			// The int overload of Range excludes its maximum, so the values shown run from 0 to
			// 9998.
			localScore.GetComponent<TextMesh>().text = UnityEngine.Random.Range(0, 9999) + string.Empty;
		}
		// This is not an else, so on the frame the counter reaches zero the real score replaces
		// the random one at once; after that the counter keeps decreasing and the text is
		// rewritten every frame.
		if (cicles <= 0)
		{
			cicles--;
			localScore.GetComponent<TextMesh>().text = nodeGenerator.levelScore + string.Empty;
		}
	}

	public virtual void Main()
	{
	}
}
