/*
 * Whenever no tocka is tracked, spawns one, parents it to this object and sets a random local
 * offset within ±0.45 on x and y, with z at 0.
 */
using UnityEngine;

public class OutsideBoxSpawer : MonoBehaviour {

    public GameObject tockaPrefab;
    public GameObject tocka;
    public Vector2 randomSpawnPlace;    

	void LateUpdate () {
	    if(tocka == null)
        {
            randomSpawnPlace.x = Random.Range(-0.45f, 0.45f);
            randomSpawnPlace.y = Random.Range(-0.45f, 0.45f);           
            Instantiate(tockaPrefab, transform.localPosition, transform.localRotation);
            tocka = GameObject.FindGameObjectWithTag("tocka");
            tocka.transform.parent = gameObject.transform;
            tocka.transform.localPosition = randomSpawnPlace;
        }
	}
}
