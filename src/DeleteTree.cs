using UnityEngine;

public class DeleteTree : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // This object is removed 10.5 s after it starts.
        Destroy(gameObject,10.5f);
	}
}
