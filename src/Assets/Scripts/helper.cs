using UnityEngine;

[System.Serializable]
public class helper : MonoBehaviour 
{
// Use this for initialization
    public virtual void Start()
    {
    }
    // Update is called once per frame
    public virtual void Update()
    {
        // Adds a random 0.5 to 2.5 degrees each frame, so spin speed depends on frame rate.
        float angle =transform.localEulerAngles.z + Random.Range (0.5F,2.5F);

        transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x,transform.localEulerAngles.y,angle);
    }

    public virtual void Main()
    {
    }
}
