/*
 * Draws a 256-pixel button centred horizontally, with its top 300 pixels above the screen bottom;
 * clicking it loads scene 3_main.
 */
using UnityEngine;

[System.Serializable]
public class nextScene : MonoBehaviour 
{
    public virtual void OnGUI()
    {
        if (GUI.Button(new Rect(Screen.width/2-128,Screen.height-300,256,256), "NEXTTT"))
                  Application.LoadLevel("3_main");
              
    }

    public virtual void Main()
    {
    }
}
