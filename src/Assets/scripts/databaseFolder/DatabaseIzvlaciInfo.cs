/*
 * Shows a three-row leaderboard, a name field, the local high score and an Upload button. Awake
 * caches six ReadingScores components. FixedUpdate copies their downloaded text into the score
 * strings (indices 0–2) and the name strings (indices 3–5). LateUpdate turns percentage rectangles
 * into pixel rectangles for the current screen, and OnGUI draws from those fields. Pressing Upload
 * enables UploadingTheScore, which then reads highscore1–3 and yourName from this component.
 */
using UnityEngine;

public class DatabaseIzvlaciInfo : MonoBehaviour {
    /// <summary>
    /// Needs at least six objects, each carrying a ReadingScores; the first three feed the scores
    /// and the last three the names, in matching rank order.
    /// </summary>
    public GameObject[] namesAndHighScores;
    /// <summary>
    /// Awake writes into this array, so it must already have six or more slots from the Inspector.
    /// </summary>
    public ReadingScores[] readingScores;

    public string highscore1;
    public string highscore2;
    public string highscore3;
    public string name1;
    public string name2;
    public string name3;

    private Rect guiArea;
    /// <summary>
    /// Fields ending in Postotci hold x, y, width and height as percentages of the screen;
    /// LateUpdate turns each one into the matching private pixel Rect.
    /// </summary>
    public Rect guiAreaPostotci;

    /// <summary>
    /// This is a fraction of the screen width used as the font size in pixels; 0.38 on a 480-wide
    /// screen gives 182.
    /// </summary>
    public float fontSize = 0.38f;
    public GUIStyle myStyle;

    public string yourName;
    public GameObject uploader;

    private Rect inputName;
    public Rect inputNamePostotci;

    private Rect highscoreRect;
    public Rect highscoreRectPostotci;
    
    private Rect uploadButton;
    public Rect upploadButtonPostotci;

    void Awake()
    {    
        for (int i = 0; i < 6; i++)
        {
            readingScores[i] = namesAndHighScores[i].GetComponent<ReadingScores>();
        }
    }
   
    void FixedUpdate()
    {
        // The text is copied every physics step, so each row keeps its earlier tekst value until
        // its download coroutine finishes.
        myStyle.fontSize = (int)(Screen.width * fontSize);
        highscore1 = readingScores[0].tekst;
        highscore2 = readingScores[1].tekst;
        highscore3 = readingScores[2].tekst;
        name1 = readingScores[3].tekst;
        name2 = readingScores[4].tekst;
        name3 = readingScores[5].tekst;
    }




    void LateUpdate()
    {
        // For example, on a 480x640 screen with guiAreaPostotci (10, 20, 80, 30), guiArea becomes
        // x 48, y 128, width 384, height 192.
        guiArea.x = Screen.width * guiAreaPostotci.x / 100;
        guiArea.y = Screen.height * guiAreaPostotci.y / 100;
        guiArea.width = Screen.width * guiAreaPostotci.width / 100;
        guiArea.height = Screen.height * guiAreaPostotci.height / 100;

        inputName.x = Screen.width * inputNamePostotci.x / 100;
        inputName.y = Screen.height * inputNamePostotci.y / 100;
        inputName.width = Screen.width * inputNamePostotci.width / 100;
        inputName.height = Screen.height * inputNamePostotci.height / 100;

        highscoreRect.x = Screen.width * highscoreRectPostotci.x / 100;
        highscoreRect.y = Screen.height * highscoreRectPostotci.y / 100;
        highscoreRect.width = Screen.width * highscoreRectPostotci.width / 100;
        highscoreRect.height = Screen.height * highscoreRectPostotci.height / 100;
        
        uploadButton.x = Screen.width * upploadButtonPostotci.x / 100;
        uploadButton.y = Screen.height * upploadButtonPostotci.y / 100;
        uploadButton.width = Screen.width * upploadButtonPostotci.width / 100;
        uploadButton.height = Screen.height * upploadButtonPostotci.height / 100;

        // Every cell is fixed at 45% of the width and 7% of the height, so a name and score pair
        // fills 90% of a row.
        myStyle.fixedWidth = (Screen.width * 45 / 100);
        myStyle.fixedHeight = (Screen.height * 7/ 100);
    }
    void OnGUI()
    {
        GUILayout.BeginArea(guiArea);
        GUILayout.BeginVertical("");
        GUILayout.BeginHorizontal("");
        GUILayout.Button( "" + name1, myStyle);
        GUILayout.Button("" + highscore1, myStyle);
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal("");
        GUILayout.Button("" + name2, myStyle);
        GUILayout.Button("" + highscore2, myStyle);
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal("");
        GUILayout.Button("" + name3, myStyle);
        GUILayout.Button("" + highscore3, myStyle);
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
        GUILayout.EndArea();

        // UploadingTheScore reads yourName once, when it starts, so the text typed here at the
        // moment of Upload is what gets sent.
        yourName = GUI.TextArea(inputName, yourName, myStyle);
        GUI.Label(highscoreRect, "Highscore: " + GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Score>().highScore.ToString(), myStyle);
        // This only enables the uploader; its Start coroutine does the rank check and sends the
        // request.
        if (GUI.Button(uploadButton, "Upload", myStyle))
            GameObject.FindGameObjectWithTag("uploader").GetComponent<UploadingTheScore>().enabled = true;
    }
}
