/*
 * When a puck hits this target, adds 15 points, plays one of two hit sounds at random, and spawns
 * the cube prefab at the contact point shifted by a fixed offset.
 */
using UnityEngine;

public class TargetScript : MonoBehaviour {

    public AudioSource target_hit_sound1;
    public AudioSource target_hit_sound2;
    public int randomNumber;
    Score score;
    public Vector3 contactPointV3;
    public GameObject cube;
    //Cube sluzi za ode da se prati gdje se sve puck hitt-Ovao

    void Awake()
    {
        score = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Score>();
    }
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "puck")
        {
            score.currentScore += 15;
            // Int Range(1, 3) returns 1 or 2, so each sound is picked about half the time.
            randomNumber = Random.Range(1, 3);
            if (randomNumber == 1)
                target_hit_sound1.Play();
            if (randomNumber == 2)
                target_hit_sound2.Play();

            // Each pass overwrites contactPointV3, so only the last contact decides where the cube
            // goes.
            foreach (ContactPoint contact in other.contacts)
            {
                contactPointV3 = contact.point - new Vector3(-8, -5, 5);
            }
            Instantiate(cube, contactPointV3, Quaternion.Euler(new Vector3(90, 180, 0)));
        }
    }
}
