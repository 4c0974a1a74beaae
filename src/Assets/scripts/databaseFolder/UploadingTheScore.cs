/*
 * Starts when DatabaseIzvlaciInfo enables it. It parses the three shown leaderboard scores, takes
 * the typed name and the local high score, and requests url with them as query parameters if the
 * score ranks. Separately, Update loads the begining scene once waitFor runs out, whether or not
 * the request has finished.
 */
using UnityEngine;
using System.Collections;

public class UploadingTheScore : MonoBehaviour {

    public string url;
    public int highscore;
    public string name;
    public float waitFor = 1f;
    DatabaseIzvlaciInfo databaseIzvlaciInfo;
    Score score;
    public int high1;
    public int high2;
    public int high3;

    // Use this for initialization
    IEnumerator Start()
    {
        // TryParse leaves 0 in any field whose text is not a whole number.
        int.TryParse(GameObject.FindGameObjectWithTag("database").GetComponent<DatabaseIzvlaciInfo>().highscore1, out high1);
        int.TryParse(GameObject.FindGameObjectWithTag("database").GetComponent<DatabaseIzvlaciInfo>().highscore2, out high2);
        int.TryParse(GameObject.FindGameObjectWithTag("database").GetComponent<DatabaseIzvlaciInfo>().highscore3, out high3);
        databaseIzvlaciInfo = GameObject.FindGameObjectWithTag("database").GetComponent<DatabaseIzvlaciInfo>();
        score = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Score>();
        name = databaseIzvlaciInfo.yourName;
        highscore = score.highScore;

        // With 300, 200 and 100 listed, a high score of 250 passes the second test; a score equal
        // to a listed value passes none of them.
        if (highscore > high1 || (highscore < high1 && highscore > high2) || (highscore < high2 && highscore > high3))
        {
            url = url + "?name=" + WWW.EscapeURL(name ?? "") + "&highscore=" + highscore;
            WWW www = new WWW(url);
            yield return www;
        }
    }
    void Update()
    {
        waitFor -= 1*Time.deltaTime;
        if (waitFor <= 0)
            Application.LoadLevel("begining scene");
    }
   
}
