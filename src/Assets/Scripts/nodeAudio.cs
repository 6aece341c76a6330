/*
 * Plays the attached AudioSource when a mouse press on this object's collider is released.
 */
using UnityEngine;

[System.Serializable]
public class nodeAudio : MonoBehaviour 
{
        public virtual void OnMouseUp()
    {
        GetComponent<AudioSource>().Play();
    }

    public virtual void Main()
    {
    }
}
