/*
 * Draws the end-of-round results screen once PuckInstantiator enables it. LateUpdate eases the
 * table size from currentSize toward wantedSize, places the score labels from percentages and
 * counts waitForScore down. OnGUI draws the table centred on screen, shows SCORE when waitForScore
 * reaches 0, and a second later adds HIGHSCORE plus RESTART and MENU buttons.
 */
using UnityEngine;

public class emptyFrozenTable : MonoBehaviour {
    public Vector2 currentSize;
    public Vector2 wantedSize;
    public Vector2 tablePosition;
    public Texture frozenTableTexture;
    /// <summary>
    /// Both arrays need at least two entries, index 0 for width and 1 for height; SmoothDamp stores
    /// its running speed in velocity.
    /// </summary>
    public float[] velocity;
    public float[] overTime;

    Score score;
    Vector2 scorePosition;
    Vector2 highScorePosition;
    public Vector2 postotakUdaljenjaScorea;
    public Vector2 postotakUdaljenjaHighScorea;
    public GUIStyle myStyle;
    public float fontSize;
    public Texture aTexture;
    public Vector2 restartPosition;
    public Vector2 restartSize;
    public float waitForScore = 1.5f;

    void Awake()
    {
        score = GetComponent<Score>();
    }
	void LateUpdate () {
        myStyle.fontSize = (int)(Screen.width * fontSize);
        currentSize.x = Mathf.SmoothDamp(currentSize.x, wantedSize.x, ref velocity[0], overTime[0]);
        currentSize.y = Mathf.SmoothDamp(currentSize.y, wantedSize.y, ref velocity[1], overTime[1]);

        // Labels are moved left by twice the font size and up by half of it; a 480-wide screen at
        // 50% with font 40 gives x 160.
        scorePosition.x = Screen.width * postotakUdaljenjaScorea.x / 100 - myStyle.fontSize * 2;
        scorePosition.y = Screen.height * postotakUdaljenjaScorea.y / 100 - myStyle.fontSize / 2;
        highScorePosition.x = Screen.width * postotakUdaljenjaHighScorea.x / 100 - myStyle.fontSize * 2;
        highScorePosition.y = Screen.height * postotakUdaljenjaHighScorea.y / 100 - myStyle.fontSize / 2;     
      
        waitForScore -= 1 * Time.deltaTime;
	}

    void OnGUI()
    {
        // Sizes are screen percentages, and subtracting half of each (the /200 term) centres the
        // table; a 480-wide screen with currentSize.x 50 gives width 240 starting at x 120.
        GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.width * currentSize.x /200  ,
                                 Screen.height / 2  - Screen.height * currentSize.y /200,
                                 Screen.width * currentSize.x /100,
                                 Screen.height * currentSize.y /100), 
                                 frozenTableTexture);
    
        if(waitForScore <= 0)
        GUI.Label(new Rect(scorePosition.x, scorePosition.y, 0, 0), "SCORE:\n" + score.currentScore.ToString(), myStyle);

        // waitForScore starts at 1.5 and falls with elapsed time, so the score shows after 1.5
        // seconds and this block after 2.5 seconds.
        if (waitForScore <= -1)
        {
            GUI.Label(new Rect(highScorePosition.x, highScorePosition.y, 0, 0), "HIGHSCORE:\n" + score.highScore.ToString(), myStyle);

            if (GUI.Button(new Rect(Screen.width * 0.5f - myStyle.fontSize * 2, Screen.height * restartPosition.y / 100, Screen.width * restartSize.x / 100, Screen.height * restartSize.y / 100), "RESTART", myStyle))
                Application.LoadLevel("shootingRange");
            if (GUI.Button(new Rect(Screen.width * restartPosition.x / 100 - myStyle.fontSize, Screen.height * 0.6f, Screen.width * restartSize.x / 100, Screen.height * restartSize.y / 100), "MENU", myStyle))
                Application.LoadLevel("begining scene");            
        }
    }
}
