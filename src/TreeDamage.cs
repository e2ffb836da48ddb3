/*
 * Hurts a player who stays in this trigger: entering starts a 2.1-second timer that removes 30 hit
 * points once, and leaving before then cancels it.
 */
using UnityEngine;
using System.Collections;

public class TreeDamage : MonoBehaviour
{
    public FPSPlayer Player;

    Coroutine damageRoutine;


    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            // Each entry overwrites the handle, so an exit cancels only the latest timer.
            damageRoutine = StartCoroutine(DeathToPlayer());

        }
        
    }


    void OnTriggerExit(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            if (damageRoutine != null)
            {
                StopCoroutine(damageRoutine);
            }
        }

    }


    IEnumerator DeathToPlayer()
    {
        yield return new WaitForSeconds(2.1f);
        Damage();
    }

    void Damage()
    {

        Player.hitPoints -= 30;
    }
}
