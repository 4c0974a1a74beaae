/*
 * When movementGuy stays inside this trigger, gives it a random speed from 20 to 49 and removes
 * this point.
 */
using UnityEngine;

public class Tocka : MonoBehaviour {

	void OnTriggerStay (Collider other) {
        if(other.gameObject.tag == "movementGuy")
        {
            other.gameObject.GetComponent<FollowingTocka>().speed = Random.Range(20, 50);
            Destroy(gameObject);
        }
	}
}
