/*
 * Holds the round score and the best score. The best score is loaded from PlayerPrefs key
 * HighScore in Awake, raised whenever currentScore passes it, and written back every LateUpdate.
 * OnGUI shows currentScore in shootingRange while lives remain.
 */
using UnityEngine;

public class Score : MonoBehaviour {

    public int currentScore;
    public int highScore;

    void Awake()
    {
       highScore = PlayerPrefs.GetInt("HighScore");
    }

    void LateUpdate()
    {
        // Also sets the emptyFrozenTable style font on this object to 12.5% of the screen width.
        gameObject.GetComponent<emptyFrozenTable>().myStyle.fontSize = (int)(Screen.width * 0.125f);
        if (currentScore > highScore)
            highScore = currentScore;
        PlayerPrefs.SetInt("HighScore", highScore);
        
    }    
    void OnGUI()
    {
        if (Application.loadedLevelName == "shootingRange" && GameObject.FindGameObjectWithTag("puckInstantiator").GetComponent<PuckInstantiator>().lifesAvaliable != 0)
            GUI.Label(new Rect(Screen.width * 0.8f, Screen.height * 0.05f, 0, 0), "" + currentScore.ToString(), gameObject.GetComponent<emptyFrozenTable>().myStyle);

    }
}
