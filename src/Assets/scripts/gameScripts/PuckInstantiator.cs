/*
 * Runs the round. Each LateUpdate it spawns a puck when none exists and lives remain, and respawns
 * the horse head when none exists. When lives reach zero and no puck is left, it plays the end
 * sound once and enables the emptyFrozenTable results screen. ShotScript lowers lifesAvaliable on
 * each shot, and HorseHeadRotation raises it on each hit.
 */
using UnityEngine;

public class PuckInstantiator : MonoBehaviour {

    public GameObject puck;
    GameObject puckToFind;
    public GameObject horseHead;
    GameObject horseHeadToFind;
    public Transform horseHeadSpawn;

    public AudioSource lvl_end_sound;
    public bool didWePlayTheSound = false;

    emptyFrozenTable emptyfrozenTable;

    public Texture livesTexture;
    public Vector2 startingPosition = new Vector2(40, 5);
    public int lifesAvaliable = 5;
    public float spacing = -6;
    public Vector2 textureSize = new Vector2(35, 0);
    
    void Awake()
    {
        emptyfrozenTable = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<emptyFrozenTable>();
        // The results screen stays off until the end-of-round branch below turns it on.
        emptyfrozenTable.enabled = false;
    }

    void LateUpdate () {
        puckToFind = GameObject.FindGameObjectWithTag("puck");        
        horseHeadToFind = GameObject.FindGameObjectWithTag("horse");
        if (puckToFind == null && lifesAvaliable > 0)
        {
            Instantiate(puck, transform.position, transform.rotation);            
        }
        if (lifesAvaliable == 0 && didWePlayTheSound == false && puckToFind == null)
        {
            lvl_end_sound.Play();
            didWePlayTheSound = true;            
            emptyfrozenTable.enabled = true;
        }
        if (horseHeadToFind == null)
        {
            Instantiate(horseHead, horseHead.transform.position, horseHead.transform.rotation);
        }
	}
    void OnGUI()
    {
        // For example, on a 480-wide screen with startingPosition.x 40 and spacing -6, the icons
        // sit at x 192, 163.2, 134.4 and so on, stepping left.
        for (int i = 0; i < lifesAvaliable; i++)       
            GUI.DrawTexture(new Rect(Screen.width * startingPosition.x/100 + i * (Screen.width * spacing/100) , Screen.height * startingPosition.y/100, Screen.width * textureSize.x /100, Screen.height * textureSize.y /100), livesTexture);       
    }

}
