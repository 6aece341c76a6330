using UnityEngine;

[System.Serializable]
public class bombMarkAudio : MonoBehaviour 
{
    // Use this for initialization
    public virtual void Start()
    {
        AudioSource _audio1 = GetComponent<AudioSource>();
        _audio1.Play();
    }

    public virtual void Main()
    {
    }
}
