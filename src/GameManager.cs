/*
 * Restores saved progress when the scene starts. On the first run it writes default PlayerPrefs
 * values. It then places the player at the saved spawn point, hides characters and cages already
 * dealt with, ticks task markers and reveals the next tasks. It also shows the fader and starts an
 * endless wolf sound loop. The button methods switch between the tips and objectives panels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
    public Transform[] PlayerSpawningPostions;
    public GameObject Player;
    public GameObject[] AllEnemies;
    public Text currentCross;
    public GameObject[] NotEnimies;
    public GameObject[] Cage;
    public GameObject Fader;
    public GameObject DogFader;
    public AI DogAi;

    public GameObject Tips;
    public GameObject Objectives;
    public GameObject TipsList;
    public GameObject ObjectivesList;
    public GameObject TipsSelectedImage;
    public GameObject ObjectivesSelectedImage;
    public GameObject wolf;
    void Start()
    {
        // Time.timeScale carries over between scene loads, so this restores normal speed after a
        // previous scene paused or changed it.
        Time.timeScale = 1;
        // Only PlayerPosition is checked, so the defaults are written all together the first time
        // and never again once that key exists.
        if (!PlayerPrefs.HasKey("PlayerPosition"))
        {
            PlayerPrefs.SetInt("PlayerPosition", 0);
            PlayerPrefs.SetInt("Spider", 0);
            PlayerPrefs.SetInt("Tree", 0);
            PlayerPrefs.SetInt("Demon", 0);
            PlayerPrefs.SetInt("Witch", 0);
            PlayerPrefs.SetInt("CheckPoint", 0);
            PlayerPrefs.SetInt("DogPosition", 0);
            PlayerPrefs.SetInt("SaveHumans", 0);
            PlayerPrefs.SetInt("DeathOfDog", 0);
            PlayerPrefs.SetInt("PlayerLevel", 1);
            PlayerPrefs.SetInt("DogStory", 0);
            PlayerPrefs.SetInt("HealthPlant", 0);
            PlayerPrefs.SetInt("VisionPlant", 0);
        }
        // Cross gets no default above; GetInt gives 0 for a missing key, so the label then shows
        // 0.
        currentCross.text = "" + PlayerPrefs.GetInt("Cross");
        // PlayerPosition is used as an index, so it must stay within PlayerSpawningPostions; it is
        // 0 on the first run, which is the first spawn point.
        Player.transform.position = PlayerSpawningPostions[PlayerPrefs.GetInt("PlayerPosition")].position;
        Player.transform.rotation = PlayerSpawningPostions[PlayerPrefs.GetInt("PlayerPosition")].rotation;
        if (PlayerPrefs.GetInt("SaveHumans") == 1)
        {
            NotEnimies[0].SetActive(false);
            Cage[0].SetActive(false);
            UIController.instance.TaskListMarkers[0].SetActive(true);

        }
        if (PlayerPrefs.GetInt("DogPosition") == 1)
        {
            // The dog is switched off before it is moved to the player's spawn position and
            // switched back on after.
            NotEnimies[1].SetActive(false);
            NotEnimies[1].transform.position = PlayerSpawningPostions[PlayerPrefs.GetInt("PlayerPosition")].position;
            NotEnimies[1].SetActive(true);
            DogAi.GetComponent<AI>().followPlayer = true;
            Cage[1].SetActive(false);
            UIController.instance.TaskListMarkers[1].SetActive(true);
        }
        // DogPosition 2 keeps the dog hidden, with its cage removed and its task ticked.
        if (PlayerPrefs.GetInt("DogPosition") == 2)
        {
            NotEnimies[1].SetActive(false);
            Cage[1].SetActive(false);
            UIController.instance.TaskListMarkers[1].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Spider") == 1)
        {
            AllEnemies[0].SetActive(false);
            UIController.instance.TaskListMarkers[2].SetActive(true);
        }
        // TaskList[3] appears here only when both the spider and the dog steps are done, but the
        // Tree check below also reveals it.
        if (PlayerPrefs.GetInt("Spider") == 1 && PlayerPrefs.GetInt("DogPosition") == 1)
        {
            UIController.instance.TaskList[3].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Tree") == 1)
        {
            AllEnemies[1].SetActive(false);
            UIController.instance.TaskListMarkers[3].SetActive(true);
            UIController.instance.TaskList[3].SetActive(true);
            UIController.instance.TaskList[4].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Demon") == 1)
        {
            AllEnemies[2].SetActive(false);
            // Beating the Demon turns on the map marker of AllEnemies[3], the object that the
            // Witch key hides.
            AllEnemies[3].GetComponent<MapMarker>().enabled = true;
            UIController.instance.TaskListMarkers[4].SetActive(true);
            UIController.instance.TaskList[5].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Witch") == 1)
        {
            AllEnemies[3].SetActive(false);
            UIController.instance.TaskListMarkers[5].SetActive(true);
        }
        Fader.SetActive(true);
        // The first wolf sound starts 10 s after load.
        Invoke("WolfSound", 10);



    }
   public void CrossCountFunc()
   {
     currentCross.text = "" + PlayerPrefs.GetInt("Cross");
   }
    
    /// <summary>
    /// Shows the objectives list and its highlight and hides the tips ones; TipsBtn does the
    /// reverse.
    /// </summary>
    public void TastBtn()
    {  
        TipsList.SetActive(false);
        TipsSelectedImage.SetActive(false);
        ObjectivesSelectedImage.SetActive(true);
        ObjectivesList.SetActive(true);
    }
    public void TipsBtn()
    {
        TipsList.SetActive(true);
        TipsSelectedImage.SetActive(true);
        ObjectivesSelectedImage.SetActive(false);
        ObjectivesList.SetActive(false);
    }
    public void SkipBtn()
    {
        Fader.SetActive(false);
    }
    /// <summary>
    /// WolfSound and turnOnSoundWolf call each other, so the wolf object stays on for 75.3 s, goes
    /// off and comes straight back on, with no end.
    /// </summary>
    private void WolfSound()
    {
        wolf.SetActive(true);
        StartCoroutine(turnOnSoundWolf());
    }
    IEnumerator turnOnSoundWolf()
    {
        yield return new WaitForSeconds(75.3f);
        wolf.SetActive(false);
        WolfSound();
    }
}
