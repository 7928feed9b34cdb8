using UnityEngine;

public class followPlanetRotationY : MonoBehaviour {
    public Transform planet;
	// Use this for initialization
	void Start () {
        transform.Rotate(0, planet.rotation.eulerAngles.y, 0);
	}
	
	// Update is called once per frame
	void Update () {
        // Rotate is relative, so each frame adds the planet's current Y angle again.
        transform.Rotate(0, planet.rotation.eulerAngles.y, 0);
	}
}
