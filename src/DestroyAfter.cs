/*
 * Removes its GameObject destroyAfter seconds after Start, 15 by default.
 */
using UnityEngine;

public class DestroyAfter : MonoBehaviour {
    [Header("Auto-destroy settings")]
    public float destroyAfter = 15f;
	// Use this for initialization
	void Start ()
    {
        Destroy(gameObject, destroyAfter);
    }
}
