/*
 * Every frame, copies nodeGenerator's static counters into three TextMesh labels and shows an
 * asterisk on a fourth label while showNodeCount is set.
 */
using UnityEngine;

[System.Serializable]
public class fpPanel : MonoBehaviour 
{
    public GameObject fpPanNodes;
    public GameObject fpPanBombs;
    public GameObject fpPanLinks;
    public GameObject fpPanToggle;
    // Use this for initialization
    public virtual void Start()
    {
    }
    // Update is called once per frame
    public virtual void Update()
    {
        // Adding an empty string turns the number into text, and because the values are read every
        // frame the labels follow any change.
        fpPanNodes.GetComponent<TextMesh>().text = nodeGenerator.nCount + string.Empty;
        fpPanBombs.GetComponent<TextMesh>().text = nodeGenerator.bombCount + string.Empty;
        fpPanLinks.GetComponent<TextMesh>().text = nodeGenerator.outLink + string.Empty;
        
        if(nodeGenerator.showNodeCount)
            {
            fpPanToggle.GetComponent<TextMesh>().text = "*";
            }
            
        // This is tested separately from the true case, so the asterisk is cleared on the first
        // frame after the flag turns off.
        if(!nodeGenerator.showNodeCount)
            {
            fpPanToggle.GetComponent<TextMesh>().text = string.Empty;
            }
    }

    public virtual void Main()
    {
    }
}
