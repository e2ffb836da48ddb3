/*
 * Runs a repeating witch cycle: everything starts hidden for 80.5 s, then the witch appears at a
 * random spawn point with the barking dog switched on for another 80.5 s. After that, the witch
 * stays out for good only when the Spider, Tree and Demon keys all hold 1; otherwise the two
 * coroutines hand control back and forth and the cycle repeats.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AiManagerScript : MonoBehaviour
{
    public GameObject[] AllAiBosses;
    public GameObject Witch;
    public Transform[] WitchPositions;
    public AI witchAiObj;
    public GameObject eye;
    public GameObject redimage;
    public GameObject DogBarking;
    void Start()
    {
        StartCoroutine(DisableWitch());
    }

    IEnumerator DisableWitch()
    {
        // The eye and red image are only ever switched off in this class, each time the cycle
        // restarts.
        Witch.SetActive(false);
        eye.SetActive(false);
        redimage.SetActive(false);
        DogBarking.SetActive(false);
        yield return new WaitForSeconds(80.5f);
        StartCoroutine(PositionChanging());
    }
    IEnumerator PositionChanging()
    {

        // With int arguments Random.Range leaves out the maximum, so only WitchPositions 0 to 3
        // are used; the witch stands at the drawn point and faces the way it faces.
        Transform point = WitchPositions[Random.Range(0, 4)];
        Witch.transform.position = point.position;
        Witch.transform.rotation = point.rotation;
        Witch.SetActive(true);
        DogBarking.SetActive(true);
        // With int arguments the maximum is left out, so the witch's first waypoint is drawn from
        // 1 to 8.
        witchAiObj.GetComponent<AI>().firstWaypoint = Random.Range(1, 9);
        yield return new WaitForSeconds(80.5f);
        if (PlayerPrefs.GetInt("Spider") == 1 && PlayerPrefs.GetInt("Tree") == 1 && PlayerPrefs.GetInt("Demon") == 1)
        {
            Witch.SetActive(true);
        }
        else
        {
            StartCoroutine(DisableWitch());
        }

    }

}
