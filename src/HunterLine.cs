/*
 * Activates Line five seconds after Start, using a single coroutine wait.
 */
using UnityEngine;
using System.Collections;

public class HunterLine : MonoBehaviour {

    public GameObject Line;
	// Use this for initialization
	void Start () {
        StartCoroutine(hunter());
	}

    IEnumerator hunter()
    {
        yield return new WaitForSeconds(5);
        Line.SetActive(true);
    }
}
