using UnityEngine;
using System.Collections;

/// <summary>
/// A placed cross stops a "Flesh" enemy by setting its faction to 1 and its run speeds to 0, and
/// restores them on exit or after 20 s.
/// </summary>
public class Cross : MonoBehaviour
{
    GameObject ChangeValue;
    private float _runspeed;
    private float _runAnimSpeed;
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
            // The speeds are stored before they are zeroed so that exit or timeout can put them
            // back; only one enemy's values are kept at a time.
            _runspeed = other.gameObject.GetComponentInParent<AI>().runSpeed;
            _runAnimSpeed = other.gameObject.GetComponentInParent<AI>().runAnimSpeed;
            other.gameObject.GetComponentInParent<AI>().factionNum = 1;
            other.gameObject.GetComponentInParent<AI>().runSpeed = 0;
            other.gameObject.GetComponentInParent<AI>().runAnimSpeed = 0;
            ChangeValue = other.gameObject;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Flesh")
        {
            Debug.Log("Detection");
            other.gameObject.GetComponentInParent<AI>().factionNum = 2;
            ChangeValue.gameObject.GetComponentInParent<AI>().runSpeed = _runspeed;
            ChangeValue.gameObject.GetComponentInParent<AI>().runAnimSpeed = _runAnimSpeed;
            ChangeValue = other.gameObject;
        }
    }
    IEnumerator DestroyCross()
    {
        // After 20 s the last enemy that was touched gets faction 2 and its stored speeds back,
        // and then the cross is removed.
        yield return new WaitForSeconds(20);
        if (ChangeValue != null)
        {
            ChangeValue.GetComponentInParent<AI>().factionNum = 2;
            ChangeValue.gameObject.GetComponentInParent<AI>().runSpeed = _runspeed;
            ChangeValue.gameObject.GetComponentInParent<AI>().runAnimSpeed = _runAnimSpeed;
        }

        Destroy(gameObject);

    }
}
