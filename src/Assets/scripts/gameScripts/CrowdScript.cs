/*
 * About once a second, if any of the first five crowd sources is silent, plays a random one of
 * them.
 */
using UnityEngine;

public class CrowdScript : MonoBehaviour {

    public AudioSource[] crowd;
    public int randomNumber;
    public float waitForNextCheck = 1f;

    void LateUpdate()
    {
        if (waitForNextCheck <= 0)
        {
            if (!crowd[0].audio.isPlaying || !crowd[1].audio.isPlaying || !crowd[2].audio.isPlaying || !crowd[3].audio.isPlaying || !crowd[4].audio.isPlaying)
            {
                // With int arguments the range is 0–4; the chosen source may already be playing.
                randomNumber = Random.Range(0, 5);
                crowd[randomNumber].Play();
                waitForNextCheck = 1f;
            }
        }
       waitForNextCheck -= 1 * Time.deltaTime;
    }
}
