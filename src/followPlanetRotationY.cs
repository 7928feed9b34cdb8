using UnityEngine;

public class followPlanetRotationY : MonoBehaviour {
    public Transform planet;
    float planetY;
	// Use this for initialization
	void Start () {
        transform.Rotate(0, planet.rotation.eulerAngles.y, 0);
        planetY = planet.rotation.eulerAngles.y;
	}
	
	// Update is called once per frame
	void Update () {
        // Rotate is relative, so each frame adds only the change of the planet's Y angle.
        float y = planet.rotation.eulerAngles.y;
        transform.Rotate(0, y - planetY, 0);
        planetY = y;
	}
}
