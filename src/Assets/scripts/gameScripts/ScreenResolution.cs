/*
 * Every frame forces a full-screen, 60 Hz resolution: 800x1280 once the current width has gone
 * above 700, otherwise 480x640. HD never goes back to false.
 */
using UnityEngine;

public class ScreenResolution : MonoBehaviour {

    public Vector2 myScreenResolution;
    public bool HD = false;
  
    void Update ()
    {
        myScreenResolution.x = Screen.currentResolution.width;
        myScreenResolution.y = Screen.currentResolution.height;
      
	    if(myScreenResolution.x > 700)
        {
            HD = true;
        }
        if(HD)
            Screen.SetResolution(800, 1280, true, 60);

        else
            Screen.SetResolution(480, 640, true, 60);
	}
    
}
