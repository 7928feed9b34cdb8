/*
 * Once, at start, snaps every child onto the closest vertex of the parent's mesh and gives it a
 * random heading.
 */
using UnityEngine;

public class alignOnPlanet : MonoBehaviour {
    private Transform planet;
	// Use this for initialization
	void Start () {
	    planet = transform.parent;
        Align();
	}


    void Align() {
        foreach (Transform chicken in transform) {
            Vector3 pos = GetNearestMeshVertice(chicken.position);
            pos = transform.TransformPoint(pos);

            chicken.position = pos;
            chicken.LookAt(Vector3.zero);
            // After LookAt aims forward at the world origin, this turn makes the local up axis
            // point away from it.
            chicken.Rotate(-90, 0, 0);
            // Range with ints excludes 36, so the spin is one of 0 to 350 degrees in steps of 10.
            chicken.Rotate(0, UnityEngine.Random.Range(0, 36) * 10, 0, Space.World);
        }
    }

    private Vector3 GetNearestMeshVertice(Vector3 point) {
        Mesh m = planet.GetComponent<MeshFilter>().mesh;
        float sqrMin = Mathf.Infinity;
        Vector3 nearest = Vector3.zero;
        foreach (var v in m.vertices) {
            var delta = point - transform.TransformPoint(v);
            var sqrMagnitude = delta.sqrMagnitude;
            if (sqrMagnitude < sqrMin) {
                sqrMin = sqrMagnitude;
                nearest = v;

            }
        }
        return nearest;
    }
}
