using UnityEngine;
using System.Collections;

public class PosionWater : MonoBehaviour
{

    public FPSPlayer PlayerHealthObj;
    public AudioClip WaterBubble;
    private bool counter;
    [HideInInspector]
    public AudioSource WaterClip;

    // Use this for initialization
    void Start()
    {
        counter = false;
        WaterClip = GetComponent<AudioSource>();
    }
    /// <summary>
    /// While the player stays in the water, the damage loop deals 1 damage at once and then once
    /// every 2 s.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            counter = true;
            WaterClip.Play();
            StartCoroutine(ApplyDamage());
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            WaterClip.Stop();
            counter = false;
            StopCoroutine(ApplyDamage());
        }
    }

    IEnumerator ApplyDamage()
    {
        
        // The loop ends when leaving the trigger clears counter; the wait already in progress
        // still finishes first.
        while (counter)
        {
            ApplyDamageToPlayerByWater();
            yield return new WaitForSeconds(2);
        }
    }
    void ApplyDamageToPlayerByWater()
    {

        PlayerHealthObj.GetComponent<FPSPlayer>().ApplyDamage(1f, null,false);
    }
}
