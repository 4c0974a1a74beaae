using UnityEngine;

public class LockOnto30FPS : MonoBehaviour {

    void Awake()
    {
        // The object survives scene loads, so the 30 fps target applies in every scene.
        DontDestroyOnLoad(gameObject);
    }

	// Update is called once per frame
	void Update () {
        Application.targetFrameRate = 30;
	}
}
