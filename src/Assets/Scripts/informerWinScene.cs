using UnityEngine;

[System.Serializable]
public class informerWinScene : MonoBehaviour 
{   
    public GameObject bmbs3dText;
    public GameObject nds3dText;

    // Use this for initialization
    public virtual void Start()
    {
   
        // Reads nodeGenerator's static counts once at start; later changes are not shown.
        bmbs3dText.GetComponent<TextMesh>().text = nodeGenerator.bombCount + string.Empty;
        nds3dText.GetComponent<TextMesh>().text = nodeGenerator.nCount + string.Empty;

    }
    // Update is called once per frame
    public virtual void Update()
    {

    }

    public virtual void Main()
    {
    }
}
