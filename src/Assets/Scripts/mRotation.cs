/*
 * Spins the object about its own up axis at speed degrees per second, independent of frame rate.
 */
using UnityEngine;

[System.Serializable]
public class mRotation : MonoBehaviour 
{
    public float speed;

  public virtual void Start()
  {

  }

  public virtual void Update()
  {
      transform.Rotate(Vector3.up * Time.deltaTime * speed);
  }

  public virtual void Main()
    {
    }
}
