/*
 * Finds the main camera at start, then each frame eases the object's rotation and scale toward
 * their targets.
 */
using UnityEngine;

[System.Serializable]
public class lookatCam : MonoBehaviour 
{
	public GameObject cGO;
	public Vector3 startScale;
	public Vector3 endScale;

    // Use this for initialization
    public virtual void Start()
    {
        cGO = GameObject.Find("Main Camera");
		startScale = Vector3.zero;
		endScale = new Vector3(0.5F,0.5F,0.5f);
    }
    // Update is called once per frame
    public virtual void Update()
    {
        // LookRotation treats the camera's position as a direction from the world origin, not from
        // this object. A Lerp of 0.25 closes a quarter of the remaining turn each frame.
        var rot = Quaternion.LookRotation(cGO.transform.position);
		transform.rotation = Quaternion.Lerp(transform.rotation,rot, 0.25F);

		// Grows toward half size, closing 15% of the remaining gap each frame.
		transform.localScale = Vector3.Lerp(transform.localScale,endScale,0.15f);
    }

    public virtual void Main()
    {
    }
}
