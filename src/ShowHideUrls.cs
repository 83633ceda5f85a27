/*
 * Shows both buttons every frame while any menu panel is active and hides them otherwise, calling
 * SetActive only when the state would change.
 */
using UnityEngine;

public class ShowHideUrls : MonoBehaviour {

    public GameObject[] menu;
        
    public GameObject btn1;
            
    public GameObject btn2;
            
    bool anyMenuActive = false;
    
    // Update is called once per frame
    void Update () {

	    anyMenuActive = false;

        foreach (GameObject panel in menu)
        {
	        // activeSelf reads the panel's own flag, so a panel under an inactive parent still
	        // counts.
	        if (panel.activeSelf) anyMenuActive = true;	        
        }
	    
	    if (anyMenuActive)
	    {
	        if (!btn1.activeSelf) btn1.SetActive(true);
	        if (!btn2.activeSelf) btn2.SetActive(true);
	    }
	    else
	    {
	        if (btn1.activeSelf) btn1.SetActive(false);
	        if (btn2.activeSelf) btn2.SetActive(false);
	    }	    
	    
	}
}
