/*
 * Turns toward the object tagged tocka and moves forward at speed units per second, finding it
 * again whenever the reference is lost.
 */
using UnityEngine;

public class FollowingTocka : MonoBehaviour {

    public GameObject tocka;
    public Vector3 tockaPosition;
    public float speed;

	void Update () {

        if (tocka == null)
            tocka = GameObject.FindGameObjectWithTag("tocka");
        if(tocka != null)
        {
            transform.LookAt(tocka.transform.position);
            transform.position += transform.forward * Time.deltaTime * speed;
        }
	}
}
