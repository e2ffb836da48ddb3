using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A placed cross stops each "Flesh" enemy that enters by setting its faction to 1 and its run speeds
/// to 0, and restores them on exit or after 20 s.
/// </summary>
public class Cross : MonoBehaviour
{
    private Dictionary<AI, float> _runspeed = new Dictionary<AI, float>();
    private Dictionary<AI, float> _runAnimSpeed = new Dictionary<AI, float>();
    // Use this for initialization
    void Start()
    {
        StartCoroutine(DestroyCross());
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Flesh")
        {
            Debug.Log("Detection");
            // The speeds are stored for each enemy before they are zeroed so that exit or timeout
            // can put them back.
            _runspeed[other.gameObject.GetComponentInParent<AI>()] = other.gameObject.GetComponentInParent<AI>().runSpeed;
            _runAnimSpeed[other.gameObject.GetComponentInParent<AI>()] = other.gameObject.GetComponentInParent<AI>().runAnimSpeed;
            other.gameObject.GetComponentInParent<AI>().factionNum = 1;
            other.gameObject.GetComponentInParent<AI>().runSpeed = 0;
            other.gameObject.GetComponentInParent<AI>().runAnimSpeed = 0;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Flesh")
        {
            Debug.Log("Detection");
            other.gameObject.GetComponentInParent<AI>().factionNum = 2;
            other.gameObject.GetComponentInParent<AI>().runSpeed = _runspeed[other.gameObject.GetComponentInParent<AI>()];
            other.gameObject.GetComponentInParent<AI>().runAnimSpeed = _runAnimSpeed[other.gameObject.GetComponentInParent<AI>()];
        }
    }
    IEnumerator DestroyCross()
    {
        // After 20 s every enemy that was touched gets faction 2 and its stored speeds back,
        // and then the cross is removed.
        yield return new WaitForSeconds(20);
        foreach (AI ChangeValue in _runspeed.Keys)
        {
            if (ChangeValue != null)
            {
                ChangeValue.factionNum = 2;
                ChangeValue.runSpeed = _runspeed[ChangeValue];
                ChangeValue.runAnimSpeed = _runAnimSpeed[ChangeValue];
            }
        }

        Destroy(gameObject);

    }
}
