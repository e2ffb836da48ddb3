/*
 * While the player is inside the trigger, plays the attached AudioSource and applies 1 damage
 * every 2 s, starting on entry. For example, 5 s in the water deals damage at 0, 2 and 4 s.
 * Leaving stops both.
 */
using UnityEngine;
using System.Collections;

public class PoisonWater : MonoBehaviour
{

    public FPSPlayer PlayerHealthObj;
    public AudioClip WaterBubble;
    private bool counter;
    private Coroutine damageRoutine;
    [HideInInspector]
    public AudioSource WaterClip;

    // Use this for initialization
    void Start()
    {
        counter = false;
        WaterClip = GetComponent<AudioSource>();
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            counter = true;
            WaterClip.Play();
            // The handle is kept so that the exit can stop this particular loop.
            damageRoutine = StartCoroutine(ApplyDamage());
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            WaterClip.Stop();
            counter = false;
            StopCoroutine(damageRoutine);
        }
    }

    IEnumerator ApplyDamage()
    {
        
        // Leaving the trigger clears counter and stops the loop, even mid-wait.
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
