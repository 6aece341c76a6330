/*
 * Only stores a look object reference; its Awake and Main are empty.
 */
using UnityEngine;

[System.Serializable]
public class lineAlign : MonoBehaviour 
{
    public GameObject look;

    public virtual void Awake()
    {
    }
  
    public virtual void Main()
    {
    }
}
