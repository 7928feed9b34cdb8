/*
 * While GameManager.optimizeRendering is set, enables each child's renderer only when the child is
 * above minY and beyond maxZ in world position, otherwise disables it.
 */
using UnityEngine;

public class unactiveObject : MonoBehaviour {
    #region variables
    public float maxZ;
    public float minY = 4f;
    #endregion
    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (GameManager.optimizeRendering) {
            foreach (Transform child in transform) {
                bool shouldBeEnabled = child.position.y > minY && child.position.z > maxZ;
                var mr = child.GetComponent<MeshRenderer>();
                if (mr) mr.enabled = shouldBeEnabled;
                else
                    foreach (Transform child2 in child) {
                        var smr = child2.GetComponent<SkinnedMeshRenderer>();
                        if (smr) smr.enabled = shouldBeEnabled;
                    }
            }
        }
	}
}
