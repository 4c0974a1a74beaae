/*
 * Downloads url once at start and stores the response, minus its last 154 characters, in tekst for
 * DatabaseIzvlaciInfo.
 */
using UnityEngine;
using System.Collections;

public class ReadingScores : MonoBehaviour {

    public string url;
    public string tekst;
    
    IEnumerator Start()
    {
        WWW www = new WWW(url);
        yield return www;
        tekst = www.text;
        tekst = tekst.Remove((tekst.Length - 154));
    }

}
