/*
 * Points an indicator at the nearest child of ChickenList each frame while visible is set. Its
 * mesh shows only when that chicken is at least far away in squared distance and some chicken
 * remains.
 */
using UnityEngine;

public class radarManager : MonoBehaviour {
    public Transform ChickenList;
    public float near;
    public float far;
    public bool visible;
	// Use this for initialization
	void Start () {
		SetVisible(false);
	}

    public void SetVisible(bool e) {
        visible = e;
        GetComponent<MeshRenderer>().enabled = e;
    }
    /// <summary>
    /// Hide and Show toggle only the renderer and leave visible untouched, so Update can keep
    /// switching it.
    /// </summary>
    public void Hide() {
        GetComponent<MeshRenderer>().enabled = false;
    }
    public void Show() {
        GetComponent<MeshRenderer>().enabled = true;
    }
	// Update is called once per frame
	void Update () {
        if (visible) {
            nearestChicken = GetNearestChickenPosition(transform.position);
            transform.LookAt(nearestChicken);
            Vector3 delta = nearestChicken - transform.position;
            var sqrMagnitude = delta.sqrMagnitude;
            // far is compared with a squared distance, e.g. far 4 hides the mesh within 2 units.
            if (sqrMagnitude < far || ChickenList.childCount == 0) Hide();
            else Show();
        }
	}

    Vector3 nearestChicken = Vector3.zero;
    public Vector3 GetNearestChickenPosition(Vector3 point) {
        float sqrMin = Mathf.Infinity;
        // With no chickens the result stays Vector3.zero.
        Vector3 nearest = Vector3.zero;
        foreach (Transform chicken in ChickenList) {
            var delta = point - chicken.position;
            var sqrMagnitude = delta.sqrMagnitude;
            if (sqrMagnitude < sqrMin) {
                sqrMin = sqrMagnitude;
                nearest = chicken.position;

            }
        }
        return nearest;
    }
}
