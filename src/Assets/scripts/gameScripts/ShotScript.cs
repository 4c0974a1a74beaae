/*
 * Turns one swipe into a shot of the puck this is attached to. A touch's start position is
 * recorded; when a touch ends, the stick sound plays, one life is taken, the puck is aimed from
 * the swipe and pushed forward, and it is destroyed two seconds later. hasThisPuckBeenShooted
 * allows each puck one shot.
 */
using UnityEngine;

public class ShotScript : MonoBehaviour
{
    public float shootingForce = 1000.0f;
    Vector2 beginingTouchPos, endingTouchPos, distanceBetweenTouches;
    public float upRotationAmount;
    public float smoothRotationDamp;   
    float rotatingAmountToSides;
    PuckInstantiator puckInstantiator;   
    public bool hasThisPuckBeenShooted = false;
    public AudioSource hockeyStickSound;

    void Awake()
    {
        puckInstantiator = GameObject.Find("puckInstantiator").GetComponent<PuckInstantiator>();
        hockeyStickSound = GameObject.Find("hockeyStickSound").audio;
    }
    void FixedUpdate()
    {
        if (Input.touches.Length <= 0){ }                          
        else if(hasThisPuckBeenShooted == false)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    beginingTouchPos.x = Input.GetTouch(i).position.x;
                    beginingTouchPos.y = Input.GetTouch(i).position.y;
                }
                if (Input.GetTouch(i).phase == TouchPhase.Ended)
                {
                    endingTouchPos.x = Input.GetTouch(i).position.x;
                    endingTouchPos.y = Input.GetTouch(i).position.y;
                    hockeyStickSound.Play();
                    puckInstantiator.lifesAvaliable--;
                    hasThisPuckBeenShooted = true;
                    // The sign of x is kept so the swipe direction sets the turn direction, while
                    // y uses only its length.
                    distanceBetweenTouches.x = beginingTouchPos.x - endingTouchPos.x;
                    distanceBetweenTouches.y = Mathf.Abs(beginingTouchPos.y - endingTouchPos.y);
                    // The horizontal-to-vertical swipe ratio goes through Sin and is scaled to
                    // degrees; dx 100 and dy 200 give sin(0.5)·57.3 ≈ 27.5. A zero vertical swipe
                    // gives a straight shot.
                    rotatingAmountToSides = distanceBetweenTouches.y == 0 ? 0 : Mathf.Sin(distanceBetweenTouches.x / distanceBetweenTouches.y) * 180 / Mathf.PI;
                    // Vertical swipe as a percent of screen height, divided by smoothRotationDamp;
                    // a 320 swipe on a 640-high screen with damp 10 gives 5 degrees of pitch.
                    upRotationAmount = (distanceBetweenTouches.y / Screen.height * 100) / smoothRotationDamp;
                    transform.rotation = Quaternion.Euler(-upRotationAmount, -rotatingAmountToSides, transform.rotation.z);
                    rigidbody.AddRelativeForce(0, 0, (distanceBetweenTouches.y / Screen.height * 100) * Time.deltaTime * shootingForce);
                    Destroy(this.gameObject, 2f);
                }
            }
        }       
	}   
}
