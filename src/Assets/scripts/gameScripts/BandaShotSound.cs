/*
 * Plays banda_hit_sound whenever an object tagged puck collides with this object.
 */
using UnityEngine;

public class BandaShotSound : MonoBehaviour {

    public AudioSource banda_hit_sound;
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "puck")
        {          
            banda_hit_sound.Play();
        }
    }
}
