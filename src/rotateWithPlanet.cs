using UnityEngine;

public class rotateWithPlanet : MonoBehaviour {
    private Transform planet;
	// Use this for initialization
	void Start () {
        planet = GameObject.Find("planet").transform;
	}
	
	// Update is called once per frame
	void Update () {
        // Copies only the planet's heading and ignores its X and Z roll.
        transform.rotation = Quaternion.Euler(0f, planet.rotation.eulerAngles.y , 0f);
	}
}
