/*
 * Drives the in-game HUD and the pause, game-over and level-complete dialogs. Each frame Update
 * copies player health, ammo and carried-plant counts into UI text. It then reads PlayerPrefs
 * flags for four bosses to reveal the next boss in order, start the dog sequence once, and show a
 * boss's health bar briefly after it loses hit points. Pause, game over and level complete show
 * their dialog at once and freeze time 1 s later through timeZero, which unpause cancels. Scene
 * changes set timeScale back to 1 before loading, since the scale is global.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System;

public class UIController : MonoBehaviour {

	public GameManager GameManagerObj;
	public GameObject pauseDialog;
	public AudioSource source;
	public AudioClip clickSound;
	public Text playerHealthText;
	public Text ammoText;
	public Image playerHealthBar;
    [Separator("EnemyHeath")]
    public Image EnemyHealthBarSpider;
    public Text EnemyHealthTextSpider;
	public Image EnemyHealthBarTree;
	public Text EnemyHealthTextTree;
	public Image EnemyHealthBarDemon;
	public Text EnemyHealthTextDemon;
    public Image EnemyHealthBarWitch;
    public Text EnemyHealthTextWitch;
    public Text gameOverMessage;
	public GameObject gameOverDialog;
	public GameObject levelCompleteDialog;
	public Text CashText ;
	public Text headshotText;
	public Text usedTimeText;
	public GameObject envoirment;
	public GameObject AiObjects;
	public GameObject [] playerLevelStar;
    public GameObject loading;
	public FPSPlayer player;
	public PlayerWeapons playerWeapon;
	[HideInInspector] public int timeUsedBeforeVideo;
	[HideInInspector] public int bulletUsedBeforeVideo;


	public GameObject headShotEffect;
	public GameObject TaskLists;
	/// <summary>
	/// Awake sets this to this component, so it refers to the instance from the most recently
	/// awakened scene.
	/// </summary>
	public static UIController instance = null;
	public Slider sensitivitySlider;
	/// <summary>
	/// The code indexes this as 0 spider, 1 tree, 2 demon, 3 witch; Awake and Update read all four
	/// entries, so each must be assigned.
	/// </summary>
	public CharacterDamage[] Enemies;
	public GameObject BtnUse;
	public GameObject Cross;
    [Separator("HealthBtn")]
    public GameObject HealthBtn;
	public Text CarryablePlants;
	public int _carryAblePlants;
    [Separator("Warning")]
    public Text WarningText;
    [Separator("VisionBtn")]
    public GameObject visionBtn;
	public Text CarryableVision;
	public int _carryAblePlantVision;
	public GameObject RedImage;

    [Separator("EnemyHealthBar")]
    public  GameObject[] AllOfEnemies;
    /// <summary>
    /// Each currentHealth field holds the boss's hit points as of its last shown bar, so a lower
    /// live value means a new hit.
    /// </summary>
    private float currentHealthSpider;
    private bool Counter;
    private float currentHealthDemon;
    private bool CounterDemon;
    private float currentHealthTree;
    private bool CounterTree;
    private float currentHealthWitch;
    private bool CounterWitch;
    public GameObject EnemyHeathBarImage;
    public GameObject EnemyHealthBarImagerDemon;
    public GameObject EnemyHealthBarImagerWitch;
    public GameObject EnemyHealthBarImagerTree;

    [Separator("Xp")]
    public Image XpOfPlayer;
    public Text XpTextOfplayer;
    public int CurrentLevelOfPlayer ;
    public int playerTotalHitPoints;
    public float MaxHealthPoints;
    public GameObject withCube, firstMesh, SeccondMesh;
    public bool Dogcounter1;
    public bool Dogcounter2;

    public GameManager gamemanagerObj;
    /// <summary>
    /// Static, so it keeps its value across scene loads for the life of the app.
    /// </summary>
    public static int taskBtnCounter;
    [Separator("Task & markers")]
    public GameObject[] TaskList;
    public GameObject[] TaskListMarkers;
    public GameObject TreeotherThenArray;

    /// <summary>
    /// Each currentHealth* starts at the boss's full hit points, so the first hit drops below it and
    /// shows the bar. Every bar starts hidden.
    /// </summary>
    void Awake () {
        // Plant counts persist between sessions; a missing key reads as 0.
        _carryAblePlants = PlayerPrefs.GetInt("HealthPlant");                    //Here Load
        _carryAblePlantVision = PlayerPrefs.GetInt("VisionPlant");              //Here Load
        envoirment.SetActive(true);
        AiObjects.SetActive(true);
        source.clip = clickSound;
        // Resets the global time scale, which an earlier scene may have left at 0 through timeZero
        // or at 0.001 through DogStory.
        Time.timeScale = 1;
        instance = this.gameObject.GetComponent<UIController>();
        currentHealthSpider = Enemies[0].hitPoints;
        currentHealthTree = Enemies[1].hitPoints;
        currentHealthDemon = Enemies[2].hitPoints;
        currentHealthWitch = Enemies[3].hitPoints;
        Counter = false;
        CounterDemon = false;
        CounterTree = false;
        CounterWitch = false;

        EnemyHeathBarImage.SetActive(false);
        EnemyHealthBarImagerDemon.SetActive(false);
        EnemyHealthBarImagerTree.SetActive(false);
        EnemyHealthBarImagerWitch.SetActive(false);

        CurrentLevelOfPlayer = 1;
        // Shows the stored level. CurrentLevelOfPlayer is set to 1 here but is written to prefs
        // only by XpFuncOfPlayer.
        XpTextOfplayer.text = string.Empty + PlayerPrefs.GetInt("PlayerLevel");
        AllOfEnemies[2].SetActive(false);
        TreeotherThenArray.SetActive(false);
        // Cached once, so the health bar in Update is scaled against the maximum at load time.
        MaxHealthPoints = player.maximumHitPoints;

        // Opens the task list only on the first level load of the app run; later loads find the
        // counter already at 1.
        if(taskBtnCounter == 0)
        {
            TaskLists.SetActive(true);
            taskBtnCounter++;
        }
        
    }
	void Update()
    {


        CarryablePlants.text = string.Empty+_carryAblePlants;
        CarryableVision.text = string.Empty+_carryAblePlantVision;
        playerHealthText.text =((int)player.hitPoints).ToString();
		// For example, 75 of 100 hit points gives a fill of 0.75.
		playerHealthBar.fillAmount = player.hitPoints / MaxHealthPoints;
		// Shows the current weapon's bulletsLeft and ammo values separated by a slash.
		ammoText.text = playerWeapon.CurrentWeaponBehaviorComponent.bulletsLeft + " / " + playerWeapon.CurrentWeaponBehaviorComponent.ammo;



        // Boss progress comes from PlayerPrefs flags, where 1 marks that boss as done. These
        // checks run every frame, so the scene follows the flags however they were set. Here the
        // spider is done, the dog is at position 1 and the tree is not done, so the separate tree
        // object is revealed.
        if (PlayerPrefs.GetInt("Spider") == 1 && PlayerPrefs.GetInt("DogPosition") == 1 && PlayerPrefs.GetInt("Tree") == 0)
        {
            TreeotherThenArray.SetActive(true);
        }
        // With spider and tree done and the dog at position 1, the demon entry is shown.
        if (PlayerPrefs.GetInt("Spider") == 1 && PlayerPrefs.GetInt("Tree") == 1 && PlayerPrefs.GetInt("DogPosition") == 1 )
        {
            AllOfEnemies[2].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Spider") == 1 && PlayerPrefs.GetInt("Tree") == 1 && PlayerPrefs.GetInt("Demon") == 0 )
        {
            AllOfEnemies[2].SetActive(true);
            // DogStory sets position 2, so once the sequence has started both flags are cleared
            // and it cannot start again.
            if(PlayerPrefs.GetInt("DogPosition") == 2)
            {
                Dogcounter1 = false;
                Dogcounter2 = false;
            }
            // Needs both Dogcounter flags true, and this class only ever clears them. Clearing
            // Dogcounter2 before starting keeps the next frame from starting a second coroutine.
            if (PlayerPrefs.GetInt("DogPosition") == 1 && Dogcounter1 && Dogcounter2)
            {
                Dogcounter2 = false;
                StartCoroutine(DogStory());
            }
        }
        // With all three earlier bosses done, the witch appears, the cube object is hidden and
        // both skinned meshes are turned on.
        if (PlayerPrefs.GetInt("Spider") == 1 && PlayerPrefs.GetInt("Tree") == 1 && PlayerPrefs.GetInt("Demon") == 1  )
        {
            AllOfEnemies[3].SetActive(true);
            withCube.SetActive(false);
            firstMesh.GetComponent<SkinnedMeshRenderer>().enabled = true;
            SeccondMesh.GetComponent<SkinnedMeshRenderer>().enabled = true;
        }
        // Withc BAr
        if (PlayerPrefs.GetInt("Witch") != 1 && AllOfEnemies[3].activeInHierarchy && currentHealthWitch > Enemies[3].hitPoints )
        {

            // Reached only when the witch is not done, is active, and is below the last shown
            // value. The fill divides by 5000, so 3750 hit points gives 0.75. StopCoroutine with a
            // string stops only coroutines started with that same string, which is why both calls
            // use the name. Storing the new value keeps the bar from refreshing again until
            // another hit.
            CounterWitch = true;
            if (CounterWitch)
            {
                EnemyHealthTextWitch.text = ((int)Enemies[3].hitPoints).ToString();
                EnemyHealthBarWitch.fillAmount = Enemies[3].hitPoints / 5000f;
                StopCoroutine("ShowHealthOfEnemyWitch");
                StartCoroutine("ShowHealthOfEnemyWitch");
                CounterWitch = false;
                currentHealthWitch = Enemies[3].hitPoints;
            }

        }
        // Demon Bar
        if (PlayerPrefs.GetInt("Demon") != 1 && AllOfEnemies[2].activeInHierarchy && currentHealthDemon > Enemies[2].hitPoints )
        {

            // Same pattern as the witch bar with a full scale of 4500; for example, 900 hit points
            // fills 0.2.
            CounterDemon = true;
            if (CounterDemon)
            {
                EnemyHealthTextDemon.text = ((int)Enemies[2].hitPoints).ToString();
                EnemyHealthBarDemon.fillAmount = Enemies[2].hitPoints / 4500f;
                StopCoroutine("ShowHealthOfEnemyDemon");
                StartCoroutine("ShowHealthOfEnemyDemon");
                CounterDemon = false;
                currentHealthDemon = Enemies[2].hitPoints;
            }
            
        }
        // tree bar
        if (PlayerPrefs.GetInt("Tree") != 1 && AllOfEnemies[1].activeInHierarchy && currentHealthTree > Enemies[1].hitPoints)
        {

            // Same pattern scaled to 2000; for example, 500 hit points fills 0.25.
            CounterTree = true;
            if (CounterTree)
            {
                EnemyHealthTextTree.text = ((int)Enemies[1].hitPoints).ToString();
                EnemyHealthBarTree.fillAmount = Enemies[1].hitPoints / 2000f;
                StopCoroutine("ShowHealthOfEnemyTree");
                StartCoroutine("ShowHealthOfEnemyTree");
                CounterTree = false;
                currentHealthTree = Enemies[1].hitPoints;
            }
            
        }
        // Spider Bar
        if (PlayerPrefs.GetInt("Spider") != 1 && AllOfEnemies[0].activeInHierarchy && currentHealthSpider > Enemies[0].hitPoints )
        {

            // Same pattern scaled to 3500; for example, 1750 hit points fills 0.5.
            Counter = true;
            if (Counter)
            {
                EnemyHealthTextSpider.text = ((int)Enemies[0].hitPoints).ToString();
                EnemyHealthBarSpider.fillAmount = Enemies[0].hitPoints / 3500f;
                StopCoroutine("ShowHealthOfEnemySpider");
                StartCoroutine("ShowHealthOfEnemySpider");
                Counter = false;
                currentHealthSpider = Enemies[0].hitPoints;
            }
            
        }



    }

    /// <summary>
    /// After 30.6 s of scaled time the fader shows and the game slows to 0.001. Invoke runs on scaled
    /// time, so its delay is scaled the same way and the fader goes 7 real seconds later.
    /// </summary>
    IEnumerator DogStory()
    {
        // Moving the dog to position 2 first makes Update clear both Dogcounter flags, so the
        // story runs once.
        PlayerPrefs.SetInt("DogPosition", 2);
        yield return new WaitForSeconds(30.6f);
        gamemanagerObj.DogFader.SetActive(true);
        Time.timeScale = 0.001f;
        gamemanagerObj.NotEnimies[1].SetActive(false);
        Invoke("afterdogstory", 7f * Time.timeScale);

    }
    /// <summary>
    /// Undoes the slow-down from DogStory by restoring the normal time scale of 1.
    /// </summary>
    void afterdogstory()
    {
        gamemanagerObj.DogFader.SetActive(false);
        Time.timeScale = 1f;
    }
    /// <summary>
    /// Saves CurrentLevelOfPlayer as PlayerLevel and sets the XP fill from it. Each loop runs
    /// within one frame, so only its last value is seen. The fill steps by 0.1 from 0 while it
    /// stays within the bound. Level 8 ends at 0.1, while level 9 and any other level end at 0,
    /// because 0.1 already passes 0.05 or 0.01.
    /// </summary>
    void XpFuncOfPlayer()
    {
        PlayerPrefs.SetInt("PlayerLevel", CurrentLevelOfPlayer);
        XpTextOfplayer.text = string.Empty + PlayerPrefs.GetInt("PlayerLevel");
        switch (PlayerPrefs.GetInt("PlayerLevel"))
        {
            case 0:
                for (float i = 0; i <= 0.5f; i += 0.1f)
                {
                    XpOfPlayer.GetComponent<Image>().fillAmount = i;
                }
                break;
            case 1:
                for (float i = 0; i <= 0.5f; i += 0.1f)
                {
                    XpOfPlayer.GetComponent<Image>().fillAmount = i;
                }
                break;
            case 2:
                for (float i = 0; i <= 0.4f; i += 0.1f)
                {
                    XpOfPlayer.GetComponent<Image>().fillAmount = i;
                }
                break;
            case 3:
                for (float i = 0; i <= 0.35f; i += 0.1f)
                {
                    XpOfPlayer.GetComponent<Image>().fillAmount = i;
                }
                break;
            case 4:
                for (float i = 0; i <= 0.30f; i += 0.1f)
                {
                    XpOfPlayer.GetComponent<Image>().fillAmount = i;
                }
                break;
            case 5:
                for (float i = 0; i <= 0.25f; i += 0.1f)
                {
                    XpOfPlayer.GetComponent<Image>().fillAmount = i;
                }
                break;
            case 6:
                for (float i = 0; i <= 0.2f; i += 0.1f)
                {
                    XpOfPlayer.GetComponent<Image>().fillAmount = i;
                }
                break;
            case 7:
                for (float i = 0; i <= 0.15f; i += 0.1f)
                {
                    XpOfPlayer.GetComponent<Image>().fillAmount = i;
                }
                break;
            case 8:
                for (float i = 0; i <= 0.1f; i += 0.1f)
                {
                    XpOfPlayer.GetComponent<Image>().fillAmount = i;
                }
                break;
            case 9:
                for (float i = 0; i <= 0.05f; i += 0.1f)
                {
                    XpOfPlayer.GetComponent<Image>().fillAmount = i;
                }
                break;
            default:
                for (float i = 0; i <= 0.01f; i += 0.1f)
                {
                    XpOfPlayer.GetComponent<Image>().fillAmount = i;
                }
                break;
        }


    }

    /// <summary>
    /// Shows a boss bar for 5.5 s. A hit during that window stops the running coroutine and starts
    /// it again, so the bar hides 5.5 s after the last hit.
    /// </summary>
    IEnumerator ShowHealthOfEnemySpider()
    {
        EnemyHeathBarImage.SetActive(true);
        yield return new WaitForSeconds(5.5f);
        EnemyHeathBarImage.SetActive(false);
    }
    /// <summary>
    /// The tree, demon and witch versions work like the spider one, each on its own bar object.
    /// </summary>
    IEnumerator ShowHealthOfEnemyTree()
    {
        EnemyHealthBarImagerTree.SetActive(true);
        yield return new WaitForSeconds(5.5f);
        EnemyHealthBarImagerTree.SetActive(false);
    }
    IEnumerator ShowHealthOfEnemyDemon()
    {
        EnemyHealthBarImagerDemon.SetActive(true);
        yield return new WaitForSeconds(5.5f);
        EnemyHealthBarImagerDemon.SetActive(false);
    }
    IEnumerator ShowHealthOfEnemyWitch()
    {
        EnemyHealthBarImagerWitch.SetActive(true);
        yield return new WaitForSeconds(5.5f);
        EnemyHealthBarImagerWitch.SetActive(false);
    }
    public void enableHeadShotEffect()
	{
		headShotEffect.SetActive(true);
	}

	public void showStartLevel(string message)
	{
	}
	public void showWavesMessage(string message)
	{
	}


	/// <summary>
	/// Plays the click and sets the grenade count to exactly 3.
	/// </summary>
	public void OnCLickLevelStart()
	{
		source.Play();
		PrefsManager.setExactGrenadesAmount (3);
	}

	/// <summary>
	/// The pause dialog appears at once, but time freezes only after 1 s of scaled time, unless the
	/// game is unpaused before then.
	/// </summary>
	public void OnCLickPause()
	{
		source.Play();
        pauseDialog.SetActive(true);
        sensitivitySlider.value = PlayerPrefs.GetFloat("Sensitivity", 0.5f);
        Invoke("timeZero", 1);
		if(AddsManager.Instance)
		{
			AddsManager.Instance.ChartBoostPriority();
		}

	}
    /// <summary>
    /// Called by the 1 s delayed Invoke from pause, game over and level complete. A scale of 0
    /// stops scaled time, so WaitForSeconds and further Invoke delays stop too.
    /// </summary>
    void timeZero()
    {
        Time.timeScale = 0f;
    }
    public void OnCLickUnPause()
	{
		source.Play();
		// Cancels every pending timeZero call on this component, so an unpause within the 1 s
		// window does not freeze the game afterwards.
		CancelInvoke("timeZero");
		Time.timeScale = 1f;
		pauseDialog.SetActive(false);
	}

        
	public void OnCLickWatchVideo()
	{
	}

	/// <summary>
	/// Hides the game-over dialog and clears the static game-over flag in LevelsController.
	/// </summary>
	public void OnVideoComplete()
	{
		gameOverDialog.SetActive(false);
		LevelsController.isGameOver = false;
	}


	public void OnCLickReplay()
	{
        source.Play();
        // The time scale is global and survives scene loads, so it is reset before the reload.
        Time.timeScale = 1f;
        loading.SetActive(true);
		if(AddsManager.Instance)
		{
			AddsManager.Instance.ShowAdds(false);
		}
		// Single mode unloads the current scene, and this component and its coroutines are
		// unloaded with it.
		SceneManager.LoadSceneAsync ("Gameplay",LoadSceneMode.Single);
        
    }

	public void OnCLickNextLevel()
	{
		source.Play();
		Time.timeScale = 1f;
		if(AddsManager.Instance)
		{
			AddsManager.Instance.ShowAdds(true);
		}
		// Unlocks the next level only if it is not already unlocked, then makes it current before
		// the Gameplay scene is loaded again.
		if(PrefsManager.getCurrentLevelStatus(PrefsManager.getCurrentLevel()+1) != PrefsManager.unLocked)
		{
			PrefsManager.setCurrentLevelStatus(PrefsManager.getCurrentLevel()+1,PrefsManager.unLocked);
		}

		PrefsManager.setCurrentLevel(PrefsManager.getCurrentLevel()+1);
        loading.SetActive(true);
        SceneManager.LoadSceneAsync ("Gameplay",LoadSceneMode.Single);



	}

	public void OnCLickHome()
	{
		source.Play();
		Time.timeScale = 1f;
		pauseDialog.SetActive(false);
        loading.SetActive(true);
		SceneManager.LoadSceneAsync ("Main",LoadSceneMode.Single);
		if(AddsManager.Instance)
		{
			AddsManager.Instance.ShowAdds(false);
		}
	}
    /// <summary>
    /// Shows the message and dialog at once; time stops 1 s later unless OnCLickUnPause cancels it.
    /// </summary>
    public void GameOver(string message)
    {
        gameOverMessage.text = message;
        gameOverDialog.SetActive(true);
        if (AddsManager.Instance)
        {
            AddsManager.Instance.ShowAdds(true);
        }
        Invoke("timeZero", 1);
    }
	public void LevelComplete()
	{
		// The rate popup is checked first, so RateUS_Popup.instance must exist in the scene.
		RateUS_Popup. instance. CheckRateUS( );
		if(AddsManager.Instance)
		{
			AddsManager.Instance.ShowAdds(true);
		}
		levelCompleteDialog.SetActive (true);
		Invoke("timeZero", 1);
	}
	public void TaskBtn()
	{
		TaskLists.SetActive (true);
	}
	public void CloseTaskList()
	{
		TaskLists.SetActive (false);
	}

	/// <summary>
	/// Starts only the hide timer; this method does not show the warning text.
	/// </summary>
	public void ForCoin()
	{
		StartCoroutine (Warning ());
	}
	public void CrossBtn()
	{
		// Spends one cross from the Cross pref and lets GameManager update its count. It then
		// places the Cross prefab 3 units below and 3 units further along world z than the player,
		// so a player at (10, 2, 5) gives (10, -1, 8). With no crosses left, it shows a warning
		// instead.
		if (PlayerPrefs.GetInt ("Cross") > 0) {
			PlayerPrefs.SetInt ("Cross", PlayerPrefs.GetInt ("Cross") - 1);
			GameManagerObj.CrossCountFunc ();
			Vector3 pos = player.transform.position;
			pos.y = player.transform.position.y - 3f;
			pos.z = player.transform.position.z + 3f;
			Instantiate (Cross, pos, Quaternion.identity); 
		} else {
			WarningText.text = "Buy more cross";
			WarningText.gameObject.SetActive (true);
			StartCoroutine (Warning ());
		}
	}
	/// <summary>
	/// Hides the warning text after 1.2 s of scaled time, so while time is stopped it waits until
	/// time resumes.
	/// </summary>
	IEnumerator Warning()
	{
		yield return new WaitForSeconds (1.2f);
		WarningText.gameObject.SetActive (false);
	}
	public void MoreGames()
	{
		// Opens a store page through Application.OpenURL.
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=DalvoRix+Studios");
	}
    void SpiderCross()
    {
    }
    void TreeCross()
    {
    }
    void DemonCross()
    {
    }

    void WitchCross()
    {
    }

}
