using UnityEngine;

[System.Serializable]
public class nodeAudio : MonoBehaviour 
{
        public virtual void OnMouseUp()
    {
        AudioSource _audio = GetComponent<AudioSource>();
        _audio.Play();
    }

    public virtual void Main()
    {
    }
}
