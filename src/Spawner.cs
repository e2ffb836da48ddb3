/*
 * Tracks a boss's death and runs its minion spawning. Each frame Update checks the boss's hit
 * points and lights the matching task-list entries the first time its PlayerPrefs flag is unset.
 * The flag then keeps that state across sessions. The Witch's death also shows LevelComplete and
 * freezes time one second later. Each drop in boss health spawns a zombie and, when armed, starts
 * an 8-second loop in which SpierSpawner adds small spiders until CurrentEnemySpawned reaches
 * MaxSpawnerEnemey.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Spawner : MonoBehaviour
{




    /// <summary>
    /// Selects which death check, task entries and spawn point this instance uses.
    /// </summary>
    public BossType EnemyType;


    public CharacterDamage DamageScript;

    public GameObject ZombieSpwaner;
    public GameObject LittleSpiderSpwner;
    public Transform ZombiePosition;
    /// <summary>
    /// Last seen hit points of DamageScript; Update compares the current value against it to detect
    /// a hit.
    /// </summary>
    private float Health;
    /// <summary>
    /// True when the next hit may start the spider loop; it is cleared once the loop starts and set
    /// again when the cap is reached.
    /// </summary>
    private bool MiniSpiderActivator;
    public GameObject LevelComplete;

    public int MaxSpawnerEnemey;
    public int CurrentEnemySpawned;

    public enum BossType {
        Spider,
        Tree,
        Demon,
        Witch
    }

    /// <summary>
    /// Counts hits; from the second hit on, each hit forces CurrentEnemySpawned to 3.
    /// </summary>
    public int counter = 0;

    public GameObject Tree;
    bool enableTreeTask = true;
    void Start() {

        print(PlayerPrefs.GetInt("Tree") + "Tree Number");
        CurrentEnemySpawned = 0;
        MiniSpiderActivator = true;
        Health = DamageScript.hitPoints;
    }

    void Update()
    {

		// Each death branch tests its flag before setting it, so the task UI switches on only
		// once, even though the flag is rewritten every frame the boss stays dead.
		if (EnemyType == BossType.Spider && gameObject.GetComponent<CharacterDamage>().hitPoints <= 0) {
			if (PlayerPrefs.GetInt ("Spider") == 0) {
				UIController.instance.TaskListMarkers [2].SetActive (true);
			}
			PlayerPrefs.SetInt ("Spider", 1);
				}
		// The PlayerPrefs flags stay at 1, so without enableTreeTask this entry would be
		// reactivated every frame.
		if (PlayerPrefs.GetInt ("Spider") == 1 && PlayerPrefs.GetInt("DogPosition")==1 && enableTreeTask) {
			UIController.instance.TaskList [3].SetActive (true);
			enableTreeTask = false;
		}
        // The Tree reads hit points from the Tree object, not from this one.
        if (EnemyType == BossType.Tree  && Tree.GetComponent<CharacterDamage>().hitPoints <=0)
            {
            if (PlayerPrefs.GetInt("Tree") == 0)
            {
                UIController.instance.TaskList[4].SetActive(true);
                UIController.instance.TaskListMarkers[3].SetActive(true);

            }
            PlayerPrefs.SetInt("Tree", 1);
        }
        if (EnemyType == BossType.Demon && gameObject.GetComponent<CharacterDamage>().hitPoints <= 0)
        {
            if (PlayerPrefs.GetInt("Demon") == 0)
            {
                UIController.instance.TaskList[5].SetActive(true);
                UIController.instance.TaskListMarkers[4].SetActive(true);
                // The Demon's death also turns on the MapMarker on the Tree object.
                Tree.GetComponent<MapMarker>().enabled =true;

            }
            PlayerPrefs.SetInt("Demon", 1);
        }
        if (EnemyType == BossType.Witch && gameObject.GetComponent<CharacterDamage>().hitPoints <= 0)
        {
            if (PlayerPrefs.GetInt("Witch") == 0)
            {
                UIController.instance.TaskListMarkers[5].SetActive(true);
                LevelComplete.SetActive(true);

                AddsManager.Instance.LogEvent("GameComplete");
                // Invoke's delay runs on scaled time, so CompleteInvoke fires one second later.
                Invoke("CompleteInvoke", 1);
            }
            PlayerPrefs.SetInt("Witch", 1);
        }

        // Any drop counts as exactly one hit, whatever its size, so 100 to 80 and 100 to 99 each
        // spawn one zombie at ZombiePosition.
        if (Health > DamageScript.hitPoints)
        {
            if (EnemyType == BossType.Spider)
            {

                if (counter > 0)
                {
                    // With MaxSpawnerEnemey at 3 or less, a second hit makes the spider count
                    // full, and SpierSpawner spawns nothing more.
                    CurrentEnemySpawned = 3;
                }
                counter++;
                Instantiate(ZombieSpwaner, ZombiePosition.position, Quaternion.identity);

                Health = DamageScript.hitPoints;
                // Starts the loop only if no hit has started it since the cap was last reached.
                if (MiniSpiderActivator == true)
                {
                    RecursiveMethordForSpiderSpawning();

                    MiniSpiderActivator = false;
                }





            }
            if (EnemyType == BossType.Demon)
            {

                if (counter > 0)
                {
                    CurrentEnemySpawned = 3;
                }
                counter++;
                Instantiate(ZombieSpwaner, ZombiePosition.position, Quaternion.identity);

                Health = DamageScript.hitPoints;
                if (MiniSpiderActivator == true)
                {
                    RecursiveMethordForSpiderSpawning();

                    MiniSpiderActivator = false;
                }





            }
            if (EnemyType == BossType.Witch)
            {

                if (counter > 0)
                {
                    CurrentEnemySpawned = 3;
                }
                counter++;
                Instantiate(ZombieSpwaner, ZombiePosition.position, Quaternion.identity);

                Health = DamageScript.hitPoints;
                if (MiniSpiderActivator == true)
                {
                    RecursiveMethordForSpiderSpawning();

                    MiniSpiderActivator = false;
                }





            }
            if (EnemyType == BossType.Tree)
            {

                if (counter > 0)
                {
                    CurrentEnemySpawned = 3;
                }
                counter++;
                Instantiate(ZombieSpwaner, ZombiePosition.position, Quaternion.identity);

                Health = DamageScript.hitPoints;
                if (MiniSpiderActivator == true)
                {
                    RecursiveMethordForSpiderSpawning();
                    MiniSpiderActivator = false;
                }





            }






        }
        // Re-arms the start so the next hit restarts the loop; the running loop keeps firing every
        // 8 seconds but adds nothing at the cap.
        if (CurrentEnemySpawned >= MaxSpawnerEnemey)
        {
            MiniSpiderActivator = true;
        }


    }




    /// <summary>
    /// Setting timeScale to 0 also halts WaitForSeconds in this object's coroutines.
    /// </summary>
    private void CompleteInvoke()
    {


        Time.timeScale = 0;





    }


    /// <summary>
    /// This is not stack recursion. Each coroutine starts the next after 8 seconds, so it repeats
    /// while this object is active. A loop already running is stopped first, so only one runs.
    /// </summary>
    public void RecursiveMethordForSpiderSpawning()
    {
        StopCoroutine("ISpider");
        StartCoroutine("ISpider");
    }
    /// <summary>
    /// Adds one small spider per call while under the cap. Spider bosses spawn it at this object's
    /// position, the others at ZombiePosition, and the count rises only when a spider is made.
    /// </summary>
    public void SpierSpawner()
    {
        if (CurrentEnemySpawned < MaxSpawnerEnemey)
        {
            if(EnemyType==BossType.Tree)
            {
                Instantiate(LittleSpiderSpwner, ZombiePosition.position, Quaternion.identity);
            }
            if(EnemyType == BossType.Witch)
            {
                Instantiate(LittleSpiderSpwner, ZombiePosition.position, Quaternion.identity);

            }
            if(EnemyType == BossType.Demon)
            {
                Instantiate(LittleSpiderSpwner, ZombiePosition.position, Quaternion.identity);
            }
            if (EnemyType == BossType.Spider)
            {
                Instantiate(LittleSpiderSpwner, gameObject.transform.position, Quaternion.identity);


            }
       
           CurrentEnemySpawned++;

        }
        print("Total Small Spiders :" + CurrentEnemySpawned);
    }
    public void ZombieSpawner()
    {



    }

    IEnumerator IZombie()
    {

        yield return new WaitForSeconds(1);
        ZombieSpawner();
    }

    /// <summary>
    /// Waits 8 scaled seconds, spawns, then restarts itself; the restart stops this coroutine by
    /// name before starting the next one.
    /// </summary>
    IEnumerator ISpider()
    {

        yield return new WaitForSeconds(8);
        SpierSpawner();
        RecursiveMethordForSpiderSpawning();




    }

}
