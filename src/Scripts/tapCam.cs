/*
 * Orbits the camera around the world origin. A one-finger drag sets the yaw and pitch speed, which
 * fades out after release. A two-finger pinch or the scroll wheel changes the distance, which is
 * clamped to sMinDistance..sMaxDistance, and pitch is kept between yMinLimit and yMaxLimit.
 */
using System;
using UnityEngine;

[Serializable]
public class tapCam : MonoBehaviour
{
	public Vector2 touchPos0;

	public Vector2 touchPos1;

	public Vector2 touchPos2;

	public float distance;

	public int sMinDistance;

	public int sMaxDistance;

	public int yMinLimit;

	public int yMaxLimit;

	private float x;

	private float y;

	public Vector2 init0;

	public Vector2 init1;

	public float initD;

	public tapCam()
	{
		distance = 110;
		sMinDistance = 50;
		sMaxDistance = 110;
		yMinLimit = -20;
		yMaxLimit = 80;
	}

	public virtual void Start()
	{
		// Start replaces the constructor's distance limits with 80 and 140.
		distance = 110;
		sMinDistance = 80;
		sMaxDistance = 140;
		Vector3 eulerAngles = transform.eulerAngles;
		x = eulerAngles.y;
		y = eulerAngles.x;
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.W))
		{
			// The W key adds 5 to the horizontal orbit speed.
			touchPos0.x = touchPos0.x + 5;
		}
		if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved)
		{
			touchPos0 = Input.GetTouch(0).deltaPosition;
		}
		// With no touch the vertical speed is zeroed and the horizontal speed loses 10% per frame,
		// e.g. 10, 9, 8.1, so the spin coasts to a stop.
		if (Input.touchCount == 0)
		{
			touchPos0.y = 0;
			touchPos0 = Vector2.Lerp(touchPos0, Vector2.zero, 0.1f);
		}
		if (Input.touchCount == 2)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(1).phase == TouchPhase.Began)
			{
				init0 = Input.GetTouch(0).position;
				init1 = Input.GetTouch(1).position;
				// The current finger spread becomes the baseline for the pinch.
				initD = Vector2.Distance(init0, init1);
			}
			if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
			{
				touchPos1 = Input.GetTouch(0).position;
				touchPos2 = Input.GetTouch(1).position;
				float spread = Vector2.Distance(touchPos1, touchPos2);
				// Fingers moving together make the distance grow: a spread falling from 300 to 200
				// adds 1.
				distance += (initD - spread) / 100;
				// Resetting the baseline means each frame adds only that frame's change in spread.
				initD = spread;
			}
		}
		Quaternion rotation = Quaternion.Euler(y, x, 0f);
		// Placing the camera at -distance along its rotated forward axis keeps it aimed at the
		// origin.
		Vector3 position = rotation * new Vector3(0f, 0f, -distance);
		transform.rotation = rotation;
		transform.position = position;
		// The angles change after the pose has been set, so this frame's drag shows up on the next
		// frame.
		x += touchPos0.x;
		y -= touchPos0.y;
		y = ClampAngle(y, yMinLimit, yMaxLimit);
		transform.rotation = rotation;
		transform.position = position;
		distance -= Input.GetAxis("Mouse ScrollWheel") * 4;
		// The clamp also runs after the pose is set, so a pinch or scroll past a limit can show
		// for one frame.
		if (distance < sMinDistance)
		{
			distance = sMinDistance;
		}
		if (distance > sMaxDistance)
		{
			distance = sMaxDistance;
		}
	}

	/// <summary>
	/// Shifts an angle below -360 or above 360 by one full turn, then clamps it; 370 becomes 10 and
	/// stays 10, while 100 clamps to 80.
	/// </summary>
	public virtual float ClampAngle(float angle, float min, float max)
	{
		if (angle < -360)
		{
			angle += 360;
		}
		if (angle > 360)
		{
			angle -= 360;
		}
		return Mathf.Clamp(angle, min, max);
	}

	public virtual void Main()
	{
	}
}
