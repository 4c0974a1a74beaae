/*
 * Keeps a horse head target on the movementGuy object until a puck hits it. The hit scores 25,
 * gives back a life, plays a sound and destroys the head 1.24 seconds later. Start also sets
 * global gravity from this component's gravity value.
 */
using UnityEngine;

public class HorseHeadRotation : MonoBehaviour {

    public GameObject movementGuy;
    public GameObject puck;
    public float gravity;
    Score score;
    PuckInstantiator puckInstantiator;
    public AudioSource horse_head_hit;

    void Awake()
    {
        score = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Score>();
        puckInstantiator = GameObject.FindGameObjectWithTag("puckInstantiator").GetComponent<PuckInstantiator>();
    }

    void Start()
    {
        Physics.gravity = new Vector3(0, -gravity, 0);
        horse_head_hit = GameObject.Find("horse_head_hit").GetComponent<AudioSource>();
    }

    void Update()
    {
        movementGuy = GameObject.FindGameObjectWithTag("movementGuy");
        // puck is set only by a hit, so after a hit the head stays where it was struck.
        if (puck == null)
            transform.position = movementGuy.transform.position;
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "puck")
        {
            // Turning off the collider stops a second hit from scoring during the 1.24-second
            // delay.
            gameObject.collider.enabled = false;
            score.currentScore += 25;
            // This gives back the life that ShotScript took for the shot.
            puckInstantiator.lifesAvaliable++;
            puck = other.gameObject;
            horse_head_hit.Play();
            Destroy(gameObject, 1.24f);
        }
    }
   
}
