/*
 * Plays the attached AudioSource once, as soon as the component starts.
 */
using UnityEngine;

[System.Serializable]
public class bombMarkAudio : MonoBehaviour 
{
    // Use this for initialization
    public virtual void Start()
    {
        GetComponent<AudioSource>().Play();
    }

    public virtual void Main()
    {
    }
}
