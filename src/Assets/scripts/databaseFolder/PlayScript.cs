/*
 * Draws a PLAY! button that loads the shootingRange scene. playButtonP and playButtonS give its
 * position and size as screen percentages.
 */
using UnityEngine;

public class PlayScript : MonoBehaviour {

    public Vector2 playButtonP;
    public Vector2 playButtonS;
    public GUIStyle myStyle;
    public float fontSize = 0.4f;
    public GameObject fps_30_Inspector;
    public GameObject fps_30;
    public float time = 1;
    
	void OnGUI () {
        myStyle.fontSize = (int)(Screen.width * fontSize);
        if (GUI.Button(new Rect(Screen.width * playButtonP.x / 100, Screen.height * playButtonP.y / 100, Screen.width * playButtonS.x / 100, Screen.height * playButtonS.y / 100), "PLAY!", myStyle))
            Application.LoadLevel("shootingRange");
	}

    void Update()
    {
        time -= 1 * Time.deltaTime;
        // The check fails once fps_30 is set, so the prefab is created a single time after the
        // time countdown passes zero.
        if (time < 0 && fps_30 == null)
        {
            Instantiate(fps_30_Inspector, transform.position, transform.rotation);
            fps_30 = GameObject.FindGameObjectWithTag("30FPS").transform.gameObject;
        }
    }
}
