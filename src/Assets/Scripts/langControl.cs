/*
 * One script shared by four buttons, which picks its action from the clicked object's name. The
 * language buttons put one panel at z 0 and the other at z 30. The next and back buttons slide
 * both panels 20 units along x together.
 */
using UnityEngine;

[System.Serializable]
public class langControl : MonoBehaviour 
{
    public GameObject panel_EN;
    public GameObject panel_RU;

    public virtual void OnMouseDown()
    {
        // Setting the whole position also resets x to 0, so both panels return to their first
        // position.
        if(gameObject.name == "ruBut")
            {
            panel_EN.transform.localPosition = new Vector3(0,0,30);
            panel_RU.transform.localPosition = new Vector3(0,0,0);
            }

        if(gameObject.name == "enBut")
            {
            panel_EN.transform.localPosition = new Vector3(0,0,0);
            panel_RU.transform.localPosition = new Vector3(0,0,30);
            }


        if(gameObject.name == "nexBut")
            {

                // Only panel_EN's x is checked. Starting at 0, the steps go 0, 20, 40, 60, and an
                // x of 60 blocks further moves, which gives four positions in all.
                if(panel_EN.transform.localPosition.x >=55)
                    {}
                else
                    {
                    panel_EN.transform.localPosition = panel_EN.transform.localPosition + new Vector3(20,0,0);
                    panel_RU.transform.localPosition = panel_RU.transform.localPosition +  new Vector3(20,0,0);
                    }
            }

        if(gameObject.name == "bckBut")
            {

                // This is the mirror bound: going back from 60 passes 40 and 20, then an x of 0
                // stops it.
                if(panel_EN.transform.localPosition.x <=5)
                    {}
                else
                    {
                    panel_EN.transform.localPosition = panel_EN.transform.localPosition - new Vector3(20,0,0);
                    panel_RU.transform.localPosition = panel_RU.transform.localPosition -  new Vector3(20,0,0);
                    }
            }
    }

    public virtual void Main()
    {
    }
}
