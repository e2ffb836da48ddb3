/*
 * Opens a cage and, depending on the cage object's tag, frees the dog or the three humans. Freeing
 * the dog makes it follow the player and saves DogPosition as 1. Freeing the humans gives each one
 * a waypoint group and switches on their damage and attack components and the AI on their paired
 * dogs. DisableHuman then sets each human animator to state 2, saves SaveHumans as 1 and hides the
 * humans 30.3 s later. Both cases add one to PlayerLevel and tick a task marker.
 */
using UnityEngine;
using System.Collections;

public class CageDoor : MonoBehaviour {
    public GameObject CageAnim;
    public AI DogAi;
    public GameObject HumanAnimations;
    public WaypointGroup Humanway;
    public GameObject Human;
    public AI DogAi2;
    public GameObject HumanAnimations2;
    public WaypointGroup Humanway2;
    public GameObject Human2;
    public AI DogAi3;
    public GameObject HumanAnimations3;
    public WaypointGroup Humanway3;
    public GameObject Human3;

    public void OpenGate()
    {
        CageAnim.GetComponent<Animator>().enabled = true;
        if (gameObject.tag == "DogCage")
        {
            DogAi.followPlayer = true;                
            // GameManager reads DogPosition 1 on the next scene start and respawns the dog at the
            // player's spawn point, following the player.
            PlayerPrefs.SetInt("DogPosition", 1);
            PlayerPrefs.SetInt("PlayerLevel", PlayerPrefs.GetInt("PlayerLevel") + 1);
            // Concatenating with an empty string turns the saved level number into the label's
            // text.
            UIController.instance.XpTextOfplayer.text = "" + PlayerPrefs.GetInt("PlayerLevel");
            UIController.instance.TaskListMarkers[1].SetActive(true);
        }
        if (gameObject.tag == "HumanCage")
        {
            PlayerPrefs.SetInt("PlayerLevel", PlayerPrefs.GetInt("PlayerLevel") + 1);
            UIController.instance.XpTextOfplayer.text = "" + PlayerPrefs.GetInt("PlayerLevel");
            Human.GetComponent<AI>().waypointGroup = Humanway;
            Human.GetComponent<CharacterDamage>().enabled = true;
            DogAi.GetComponent<AI>().enabled = true;
            Human.GetComponent<NPCAttack>().enabled = true;
            Human2.GetComponent<AI>().waypointGroup = Humanway2;
            Human2.GetComponent<CharacterDamage>().enabled = true;
            DogAi2.GetComponent<AI>().enabled = true;
            Human2.GetComponent<NPCAttack>().enabled = true;
            Human3.GetComponent<AI>().waypointGroup = Humanway3;
            Human3.GetComponent<CharacterDamage>().enabled = true;
            DogAi3.GetComponent<AI>().enabled = true;
            Human3.GetComponent<NPCAttack>().enabled = true;
            StartCoroutine(DisableHuman());
        }
    }
    IEnumerator DisableHuman()
    {
        
        HumanAnimations.GetComponent<Animator>().SetInteger("AnimState", 2);
        HumanAnimations2.GetComponent<Animator>().SetInteger("AnimState", 2);
        HumanAnimations3.GetComponent<Animator>().SetInteger("AnimState", 2);
        // With SaveHumans at 1, GameManager hides NotEnimies[0] and Cage[0] on the next load.
        PlayerPrefs.SetInt("SaveHumans", 1);
        UIController.instance.TaskListMarkers[0].SetActive(true);
        // The humans stay visible, playing animation state 2, for 30.3 s before all three are
        // deactivated.
        yield return new WaitForSeconds(30.3f);
        Human.SetActive(false);
        Human2.SetActive(false);
        Human3.SetActive(false);
        StopCoroutine(DisableHuman());

    }
}
