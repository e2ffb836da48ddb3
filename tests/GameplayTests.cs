/*
 * Drives the Gameplay scene through the Play helpers: Do runs text commands such as load, click,
 * set, enter, exit and wait, while On, Go, Get, Text and Count read objects, components and labels
 * back. Each test seeds PlayerPrefs or static fields such as Time.timeScale and
 * LevelsController.isGameOver before loading, then checks saved keys, active objects and the log.
 * Paired waits bracket when a timed effect happens, with the state asserted just before and just
 * after that moment.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests : Play
{
    /// <summary>
    /// Marks each key as done with 1, except DogPosition, which gets 2; ContinueASavedGame then
    /// overwrites PlayerPosition, so this call must come first.
    /// </summary>
    static void Save(params string[] keys)
    {
        foreach (var key in keys) PlayerPrefs.SetInt(key, key == "DogPosition" ? 2 : 1);
    }

    /// <summary>
    /// Accepts a difference of up to 0.01 on each axis rather than exact equality.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 0.01f);
        Assert.Equal(expected.y, actual.y, 0.01f);
        Assert.Equal(expected.z, actual.z, 0.01f);
    }

    [Fact]
    public void NewGameThenTheTaskListOnlyOnTheFirstLoad()
    {
        // Starts from a stopped clock, so the later assert proves that loading the scene sets
        // timeScale back to 1.
        Time.timeScale = 0f;
        Do("load Gameplay");
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerLevel"));
        Assert.True(PlayerPrefs.HasKey("PlayerPosition") && PlayerPrefs.HasKey("SaveHumans") && PlayerPrefs.HasKey("VisionPlant"));
        Assert.True(On("TaskLists") && On("Fader") && On("Spider") && On("Dog"));
        Assert.Equal(1f, Time.timeScale);
        Do("click UI CloseTaskList", "load Gameplay");
        Assert.False(On("TaskLists"));
    }

    [Fact]
    public void ContinueASavedGame()
    {
        Save("PlayerPosition", "SaveHumans", "DogPosition", "Spider", "Tree", "Demon");
        // Overwrites the 1 written by Save above, so PlayerPosition ends as 2, which is expected
        // to place the player at (80, 0, 50).
        PlayerPrefs.SetInt("PlayerPosition", 2);
        PlayerPrefs.SetInt("HealthPlant", 2);
        PlayerPrefs.SetInt("VisionPlant", 3);
        PlayerPrefs.SetInt("PlayerLevel", 4);
        Do("load Gameplay");
        Near(new Vector3(80f, 0f, 50f), Go("Player").transform.position);
        Assert.False(On("Humans") || On("HumanCage") || On("Dog") || On("DogCage"));
        Assert.False(On("Spider") || On("TreeBoss") || On("Demon"));
        Assert.True(Enumerable.Range(0, 5).All(i => On("TaskMarker" + i)));
        Assert.True(On("Task3") && On("Task4") && On("Task5"));
        Assert.True(Get<MapMarker>("Witch").enabled);
        Assert.Equal("2", Text("HealthPlants"));
        Assert.Equal("3", Text("VisionPlants"));
        Assert.Equal("4", Text("XpText"));
    }

    [Fact]
    public void HudAndABossBarThatHides()
    {
        Do("load Gameplay", "set Player FPSPlayer.hitPoints 40", "set Spider CharacterDamage.hitPoints 1750");
        Assert.Equal("40", Text("HealthText"));
        Assert.Equal(0.4f, Get<UnityEngine.UI.Image>("HealthBar").fillAmount, 0.001f);
        Assert.Equal("12 / 48", Text("AmmoText"));
        Assert.Equal("0", Text("HealthPlants"));
        Assert.True(On("SpiderBar"));
        Assert.Equal("1750", Text("SpiderBarText"));
        Assert.Equal(0.5f, Get<UnityEngine.UI.Image>("SpiderBarFill").fillAmount, 0.001f);
        // 5.4 then 0.2 seconds bracket the hide: the boss bar is still up 5.4 seconds after the
        // hit-point change and gone by 5.6.
        Do("wait 5.4");
        Assert.True(On("SpiderBar"));
        Do("wait 0.2");
        Assert.False(On("SpiderBar"));
    }

    [Fact]
    public void StoryShowsTheBossesAndTellsTheDogStoryOnce()
    {
        Do("load Gameplay");
        Assert.False(On("TreeGroup") || On("Demon"));
        // The saved keys are written by hand, and each next boss appears within a 0.1 second wait.
        PlayerPrefs.SetInt("Spider", 1);
        PlayerPrefs.SetInt("DogPosition", 1);
        Do("wait 0.1");
        Assert.True(On("TreeGroup"));
        PlayerPrefs.SetInt("Tree", 1);
        Do("wait 0.1");
        Assert.True(On("Demon"));
        Assert.Equal(2, PlayerPrefs.GetInt("DogPosition"));
        // After 30.6 more seconds the dog scene has started: the dog is gone, its fader is on and
        // time runs at 0.001.
        Do("wait 30.6");
        Assert.True(On("DogFader"));
        Assert.False(On("Dog"));
        Assert.Equal(0.001f, Time.timeScale);
        // The fader lasts between 6.8 and 7.1 seconds more, after which normal speed returns.
        Do("wait 6.8");
        Assert.True(On("DogFader"));
        Do("wait 0.3");
        Assert.False(On("DogFader"));
        Assert.Equal(1f, Time.timeScale);
        Assert.False(On("Witch"));
        PlayerPrefs.SetInt("Demon", 1);
        Do("wait 0.1");
        Assert.True(On("Witch"));
        Assert.False(On("WitchCube"));
        Assert.True(Get<SkinnedMeshRenderer>("WitchMesh1").enabled && Get<SkinnedMeshRenderer>("WitchMesh2").enabled);
    }

    [Fact]
    public void Pause()
    {
        Do("load Gameplay", "click UI OnCLickPause");
        Assert.True(On("PauseDialog"));
        Assert.Equal(0.5f, Get<UnityEngine.UI.Slider>("SensitivitySlider").value);
        Assert.Contains("ChartBoostPriority", Log.ToString());
        Assert.Equal(1f, Time.timeScale);
        // Pausing stops time only after a delay: timeScale is still 1 at once and 0 a second
        // later.
        Do("wait 1");
        Assert.Equal(0f, Time.timeScale);
        Do("click UI OnCLickUnPause");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(On("PauseDialog"));
        // Unpausing half a second after pausing leaves timeScale at 1 even after that delay has
        // passed.
        Do("click UI OnCLickPause", "wait 0.5", "click UI OnCLickUnPause", "wait 1");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ReplayNextLevelAndHome()
    {
        Do("load Gameplay");
        // Replay is called directly and shows Loading until Host.Frame runs the frame in which the
        // queued scene load replaces the current scene.
        Get<UIController>("UI").OnCLickReplay();
        Assert.True(On("Loading"));
        Host.Frame();
        Assert.Equal("Gameplay", Host.SceneName);
        Assert.False(On("Loading"));
        Get<UIController>("UI").OnCLickNextLevel();
        Assert.True(On("Loading"));
        Assert.Equal(2, PrefsManager.getCurrentLevel());
        Assert.Equal(PrefsManager.unLocked, PrefsManager.getCurrentLevelStatus(2));
        Do("click UI OnCLickHome");
        Assert.Equal("Main", Host.SceneName);
        // Splitting on the marker gives one more piece than there are matches, so this counts
        // three ShowAdds entries in the log.
        Assert.Equal(3, Log.ToString().Split("ShowAdds").Length - 1);
    }

    [Fact]
    public void EndDialogs()
    {
        // The static flag is set before loading, and OnVideoComplete is later expected to clear
        // it.
        LevelsController.isGameOver = true;
        Do("load Gameplay", "click UI GameOver Eaten");
        Assert.True(On("GameOverDialog"));
        Assert.Equal("Eaten", Text("GameOverMessage"));
        Do("wait 1");
        Assert.Equal(0f, Time.timeScale);
        Do("click UI OnVideoComplete");
        Assert.False(On("GameOverDialog"));
        Assert.False(LevelsController.isGameOver);
        Do("load Gameplay", "click UI LevelComplete");
        Assert.True(On("LevelCompleteDialog"));
        Assert.Contains("CheckRateUS", Log.ToString());
        Assert.Equal(1f, Time.timeScale);
        Do("wait 1");
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void Panels()
    {
        Do("load Gameplay", "click UI CloseTaskList");
        Assert.False(On("TaskLists"));
        // TaskBtn reopens the closed list, TipsBtn selects tips and TastBtn switches back to
        // objectives; each tab hides the other's list and highlight.
        Do("click UI TaskBtn", "click UI TipsBtn");
        Assert.True(On("TaskLists") && On("TipsList") && On("TipsSelected"));
        Assert.False(On("ObjectivesList") || On("ObjectivesSelected"));
        Do("click UI TastBtn");
        Assert.True(On("ObjectivesList") && On("ObjectivesSelected"));
        Assert.False(On("TipsList") || On("TipsSelected"));
        Do("click UI SkipBtn");
        Assert.False(On("Fader"));
    }

    [Fact]
    public void PlaceACross()
    {
        PlayerPrefs.SetInt("Cross", 1);
        Do("load Gameplay", "click UI CrossBtn");
        // The only cross is used up: the saved count drops from 1 to 0 and the label follows.
        Assert.Equal(0, PlayerPrefs.GetInt("Cross"));
        Assert.Equal("0", Text("CrossCount"));
        Near(new Vector3(0f, -3f, 3f), Go("CrossPrefab(Clone)").transform.position);
        // With no crosses left, a second click places nothing and shows a warning that is gone by
        // 1.3 seconds.
        Do("click UI CrossBtn");
        Assert.Equal(1, Count("CrossPrefab(Clone)"));
        Assert.True(On("WarningText"));
        Assert.Equal("Buy more cross", Text("WarningText"));
        Do("wait 1.3");
        Assert.False(On("WarningText"));
        // The warning is switched on by hand first, so these steps check only that it is still on
        // 1.1 seconds after ForCoin and off by 1.3.
        Go("WarningText").SetActive(true);
        Do("click UI ForCoin", "wait 1.1");
        Assert.True(On("WarningText"));
        Do("wait 0.2");
        Assert.False(On("WarningText"));
    }

    [Fact]
    public void CrossHoldsAnEnemy()
    {
        PlayerPrefs.SetInt("Cross", 1);
        Do("load Gameplay", "click UI CrossBtn", "enter CrossPrefab(Clone) ZombieFlesh");
        // Entering the cross freezes the zombie at faction 1 with both speeds 0; leaving restores
        // faction 2, speed 4 and animation speed 1.5.
        var ai = Get<AI>("Zombie");
        Assert.Equal((1, 0f, 0f), (ai.factionNum, ai.runSpeed, ai.runAnimSpeed));
        Do("exit CrossPrefab(Clone) ZombieFlesh");
        Assert.Equal((2, 4f, 1.5f), (ai.factionNum, ai.runSpeed, ai.runAnimSpeed));
        // A held enemy is freed, and the cross destroyed, between 19.8 and 20 seconds later.
        Do("enter CrossPrefab(Clone) ZombieFlesh", "wait 19.8");
        Assert.Equal(1, ai.factionNum);
        Do("wait 0.2");
        Assert.Equal((2, 4f, 1.5f), (ai.factionNum, ai.runSpeed, ai.runAnimSpeed));
        Assert.Null(Go("CrossPrefab(Clone)"));
    }

    [Fact]
    public void CrossHoldsTwoEnemiesAndFreesEach()
    {
        PlayerPrefs.SetInt("Cross", 1);
        Do("load Gameplay", "click UI CrossBtn", "enter CrossPrefab(Clone) ZombieFlesh", "enter CrossPrefab(Clone) Zombie2Flesh");
        AI first = Get<AI>("Zombie"), second = Get<AI>("Zombie2");
        // Each enemy gets its own speeds back: Zombie2 leaves with 6 and 2, while Zombie stays
        // held until the 20 second wait ends, then regains 4 and 1.5.
        Do("exit CrossPrefab(Clone) Zombie2Flesh");
        Assert.Equal((1, 0f, 0f), (first.factionNum, first.runSpeed, first.runAnimSpeed));
        Assert.Equal((2, 6f, 2f), (second.factionNum, second.runSpeed, second.runAnimSpeed));
        Do("wait 20");
        Assert.Equal((2, 4f, 1.5f), (first.factionNum, first.runSpeed, first.runAnimSpeed));
    }

    [Fact]
    public void FreeTheDog()
    {
        // Opening the dog cage runs its door animation, makes the dog follow, saves DogPosition 1
        // and raises PlayerLevel from 1 to 2.
        Do("load Gameplay", "click DogCage OpenGate");
        Assert.True(Get<Animator>("DogCageDoor").enabled);
        Assert.True(Get<AI>("Dog").followPlayer);
        Assert.Equal(1, PlayerPrefs.GetInt("DogPosition"));
        Assert.Equal(2, PlayerPrefs.GetInt("PlayerLevel"));
        Assert.Equal("2", Text("XpText"));
        Assert.True(On("TaskMarker1"));
    }

    [Fact]
    public void FreeTheCaptivesAndAnUntaggedCageOnlyAnimates()
    {
        Do("load Gameplay", "click OldCage OpenGate");
        Assert.True(Get<Animator>("OldCageDoor").enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerLevel"));
        Assert.Equal(0, PlayerPrefs.GetInt("SaveHumans") + PlayerPrefs.GetInt("DogPosition"));
        Do("click HumanCage OpenGate");
        Assert.True(Get<Animator>("HumanCageDoor").enabled);
        Assert.Equal(2, PlayerPrefs.GetInt("PlayerLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("SaveHumans"));
        Assert.True(On("TaskMarker0"));
        // Each of Human1 to Human3 gets the waypoint group with the same number, has its AI,
        // damage and attack scripts enabled, and AnimState 2.
        foreach (var i in new[] { 1, 2, 3 })
        {
            var human = Go("Human" + i);
            Assert.Same(Get<WaypointGroup>("HumanWay" + i), human.GetComponent<AI>().waypointGroup);
            Assert.True(human.GetComponent<AI>().enabled && human.GetComponent<CharacterDamage>().enabled && human.GetComponent<NPCAttack>().enabled);
            Assert.Equal(2, human.GetComponent<Animator>().integers["AnimState"]);
        }
        Do("wait 30.2");
        Assert.True(On("Human1"));
        Do("wait 0.2");
        Assert.False(On("Human1") || On("Human2") || On("Human3"));
    }

    [Fact]
    public void SpiderFightSpawnsAndItsDeathIsSavedOnce()
    {
        // At 3000 hit points one zombie spawns at (65, 0, 10); at 2500 a second comes within 7.8
        // seconds and the first minion between 7.8 and 8.1, at (60, 0, 10).
        Do("load Gameplay", "set Spider CharacterDamage.hitPoints 3000");
        Assert.Equal(1, Count("ZombiePrefab(Clone)"));
        Near(new Vector3(65f, 0f, 10f), Go("ZombiePrefab(Clone)").transform.position);
        Do("set Spider CharacterDamage.hitPoints 2500", "wait 7.8");
        Assert.Equal(2, Count("ZombiePrefab(Clone)"));
        Assert.Equal(0, Count("MinionPrefab(Clone)"));
        Do("wait 0.3");
        Assert.Equal(1, Count("MinionPrefab(Clone)"));
        Near(new Vector3(60f, 0f, 10f), Go("MinionPrefab(Clone)").transform.position);
        Do("set Spider CharacterDamage.hitPoints 0");
        Assert.Equal(1, PlayerPrefs.GetInt("Spider"));
        Assert.True(On("TaskMarker2"));
        // The marker stays off after it is turned off by hand, so the death does not show it
        // again.
        Go("TaskMarker2").SetActive(false);
        Do("wait 0.1");
        Assert.False(On("TaskMarker2"));
    }

    [Fact]
    public void MinionsStopAtTheCap()
    {
        // Sixty seconds at 3000 hit points yield five minions; lowering to 2900 lets one more come
        // within 8.1 seconds.
        Do("load Gameplay", "set Spider CharacterDamage.hitPoints 3000", "wait 60");
        Assert.Equal(5, Count("MinionPrefab(Clone)"));
        Do("set Spider CharacterDamage.hitPoints 2900", "wait 8.1");
        Assert.Equal(6, Count("MinionPrefab(Clone)"));
    }

    [Fact]
    public void DemonAndWitchDeaths()
    {
        Do("load Gameplay");
        // Spider and Tree are marked done after loading, and the 0.1 second wait comes before the
        // Demon is killed.
        Save("Spider", "Tree");
        Do("wait 0.1", "set Demon CharacterDamage.hitPoints 0");
        Assert.Equal(1, PlayerPrefs.GetInt("Demon"));
        Assert.True(On("TaskMarker4") && On("Task5"));
        Assert.True(Get<MapMarker>("Witch").enabled);
        Do("wait 0.1", "set Witch CharacterDamage.hitPoints 0");
        Assert.Equal(1, PlayerPrefs.GetInt("Witch"));
        // The witch's death ends the game: the level complete dialog, TaskMarker5, a GameComplete
        // event and time stopped a second later.
        Assert.True(On("LevelCompleteDialog") && On("TaskMarker5"));
        Assert.Contains("LogEvent(GameComplete)", Log.ToString());
        Do("wait 1");
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void SixLinkedTrees()
    {
        Do("load Gameplay");
        PlayerPrefs.SetInt("Spider", 1);
        PlayerPrefs.SetInt("DogPosition", 1);
        // Killing one living tree swaps it for its dead twin at AnimState 5 and leaves TreeBoss at
        // 1665 hit points.
        Do("wait 0.1", "set LivingTree0 CharacterDamage.hitPoints 0");
        Assert.False(On("LivingTree0"));
        Assert.True(On("DeadTree0"));
        Assert.Equal(5, Get<Animator>("DeadTree0").integers["AnimState"]);
        Assert.Equal(1665f, Get<CharacterDamage>("TreeBoss").hitPoints);
        // The trigger list still holds a single Attack after all six trees, as checked again at
        // the end.
        Assert.Equal(new[] { "Attack" }, Get<Animator>("TreeToHit").triggers);
        for (int i = 1; i < 6; i++) Do("set LivingTree" + i + " CharacterDamage.hitPoints 0");
        // With all six down, the boss reaches AnimState 10 and 0 hit points, its body removal
        // starts, its AI stops, Tree is saved and TreeWatcher is destroyed.
        Assert.Equal(10, Get<Animator>("TreeBoss").integers["AnimState"]);
        Assert.Equal(0f, Get<CharacterDamage>("TreeBoss").hitPoints);
        Assert.True(Get<RemoveBody>("TreeBoss").enabled);
        Assert.False(Get<AI>("TreeBoss").enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("Tree"));
        Assert.True(On("Task4") && On("TaskMarker3"));
        Assert.Equal(1, Count("TreeRagdollPrefab(Clone)"));
        Assert.Null(Go("TreeWatcher"));
        Assert.Equal(new[] { "Attack" }, Get<Animator>("TreeToHit").triggers);
    }

    [Fact]
    public void TreeHazards()
    {
        // Standing in TreeDamage costs nothing by 2 seconds and 30 points by 2.1; leaving after 1
        // second avoids the hit.
        Do("load Gameplay", "enter TreeDamage Player", "wait 2");
        Assert.Equal(100f, Get<FPSPlayer>("Player").hitPoints);
        Do("wait 0.1");
        Assert.Equal(70f, Get<FPSPlayer>("Player").hitPoints);
        Do("enter TreeDamage Player", "wait 1", "exit TreeDamage Player", "wait 2");
        Assert.Equal(70f, Get<FPSPlayer>("Player").hitPoints);
        Do("enter TreeNode Player");
        Assert.Equal(1, Get<Animator>("NodeTree").integers["AnimState"]);
        Assert.True(Get<BoxCollider>("Node").enabled);
        Do("exit TreeNode Player");
        Assert.Equal(0, Get<Animator>("NodeTree").integers["AnimState"]);
        Assert.False(Get<BoxCollider>("Node").enabled);
    }

    [Fact]
    public void PoisonWaterHurtsWhileThePlayerIsIn()
    {
        // Entering costs 1 point at once and 1 more by 2 seconds; leaving stops the sound and the
        // damage.
        Do("load Gameplay", "enter PoisonWater Player");
        Assert.True(Get<AudioSource>("PoisonWater").isPlaying);
        Assert.Equal(99f, Get<FPSPlayer>("Player").hitPoints);
        Do("wait 2");
        Assert.Equal(98f, Get<FPSPlayer>("Player").hitPoints);
        Do("exit PoisonWater Player", "wait 4");
        Assert.False(Get<AudioSource>("PoisonWater").isPlaying);
        Assert.Equal(98f, Get<FPSPlayer>("Player").hitPoints);
        // From 98, entering, leaving after 1 second, re-entering and waiting 1.5 seconds costs two
        // points in all.
        Do("enter PoisonWater Player", "wait 1", "exit PoisonWater Player", "enter PoisonWater Player", "wait 1.5");
        Assert.Equal(96f, Get<FPSPlayer>("Player").hitPoints);
    }

    [Fact]
    public void WatchingWitch()
    {
        Do("load Gameplay");
        Assert.Equal("Laugh", Get<AudioSource>("WitchMesh1").playedOnce.name);
        Save("Spider", "Tree", "Demon");
        Do("wait 0.1", "set WitchMesh1 SkinnedMeshRenderer.isVisible true");
        Assert.True(On("RedImage") && On("EyeImage"));
        Do("wait 1");
        // 5.4 × 31 / 30 is 5.58, so 94.42 is expected; the next check, with 32, expects 94.24,
        // which is 0.18 lower.
        Assert.Equal(100f - 5.4f * 31 / 30, Get<FPSPlayer>("Player").hitPoints, 0.001f);
        Assert.False(Get<Animator>("VisionButton").enabled);
        // The vision button starts animating once three vision plants are carried and the red
        // effect is on.
        Do("set UI UIController._carryAblePlantVision 3", "set Player FPSPlayer.RedImageEffectBool true");
        Assert.True(Get<Animator>("VisionButton").enabled);
        Assert.Equal(100f - 5.4f * 32 / 30, Get<FPSPlayer>("Player").hitPoints, 0.001f);
        Do("set WitchMesh1 SkinnedMeshRenderer.isVisible false");
        Assert.False(On("RedImage") || On("EyeImage") || Get<Animator>("VisionButton").enabled);
    }

    [Fact]
    public void WitchComesAndGoes()
    {
        Do("load Gameplay");
        Assert.False(On("Witch") || On("EyeImage") || On("RedImage") || On("DogBarking"));
        // Six cycles of 80.5 seconds on and 80.5 off; each time the witch stands at exactly one
        // WitchPoint, matched by x, with its rotation, and her first waypoint is from 1 to 8
        // inclusive.
        for (int visit = 0; visit < 6; visit++)
        {
            Do("wait 80.5");
            Assert.True(On("Witch") && On("DogBarking"));
            var witch = Go("Witch").transform;
            var point = Enumerable.Range(0, 4).Select(i => Go("WitchPoint" + i).transform).Single(p => p.position.x == witch.position.x);
            Assert.Equal(point.rotation, witch.rotation);
            Assert.InRange(Get<AI>("Witch").firstWaypoint, 1, 8);
            Do("wait 80.5");
            Assert.False(On("Witch") || On("DogBarking"));
        }
    }

    [Fact]
    public void WitchStaysOnceTheOtherBossesAreDone()
    {
        // Marking the other three bosses during the first visit keeps the witch and the barking
        // past the point where she would leave.
        Do("load Gameplay", "wait 80.5");
        Save("Spider", "Tree", "Demon");
        Do("wait 80.5");
        Assert.True(On("Witch") && On("DogBarking"));
    }

    [Fact]
    public void LoyalDog()
    {
        // Setting the dog's faction to 2 does not last, and it reads 1 right after.
        Do("load Gameplay", "set Dog AI.factionNum 2");
        Assert.Equal(1, Get<AI>("Dog").factionNum);
    }

    [Fact]
    public void PlantRespawn()
    {
        // Two triggers give two plants, none by 4.8 seconds and both by 5, at (5, 0, 12).
        Do("load Gameplay", "click PlantSpawner Invoker", "click PlantSpawner Invoker", "wait 4.8");
        Assert.Equal(0, Count("PlantPrefab(Clone)"));
        Do("wait 0.2");
        Assert.Equal(2, Count("PlantPrefab(Clone)"));
        Near(new Vector3(5f, 0f, 12f), Go("PlantPrefab(Clone)").transform.position);
    }

    [Fact]
    public void TimedObjects()
    {
        // In total time, the laser appears between 4.9 and 5.1 seconds, the wolf between 9.9 and
        // 10.1, the fallen tree is gone by 10.6, and the smoke exists at 14.8 and is gone by 15.2.
        Do("load Gameplay", "wait 4.9");
        Assert.False(On("HunterLaser"));
        Do("wait 0.2");
        Assert.True(On("HunterLaser"));
        Do("wait 4.8");
        Assert.False(On("Wolf"));
        Assert.NotNull(Go("FallenTree"));
        Do("wait 0.2");
        Assert.True(On("Wolf"));
        Do("wait 0.5");
        Assert.Null(Go("FallenTree"));
        Do("wait 4.2");
        Assert.NotNull(Go("Smoke"));
        Do("wait 0.4");
        Assert.Null(Go("Smoke"));
    }

    [Fact]
    public void Fades()
    {
        // The blood effect's alpha is near 0.4 at 2 seconds and 0.6 at 7, each within 0.02.
        Do("load Gameplay", "wait 2");
        Assert.Equal(0.4f, Get<CanvasGroup>("BloodEffect").alpha, 0.02f);
        Do("wait 5");
        Assert.True(Get<BloodEffectFader>("BloodEffect").TextOut);
        Assert.Equal(0.6f, Get<CanvasGroup>("BloodEffect").alpha, 0.02f);
        // By 10.1 seconds the intro controls show and the fader is interactable; FadeOut hides the
        // controls, shows the intro text and makes the fader non-interactive.
        Do("wait 3.1");
        Assert.True(On("IntroControls"));
        Assert.False(On("IntroText"));
        Assert.True(Get<CanvasGroup>("Fader").interactable);
        Get<FaderScript>("Fader").FadeOut();
        Assert.False(On("IntroControls"));
        Assert.True(On("IntroText"));
        Assert.True(Get<FaderScript>("Fader").TextOut);
        Assert.False(Get<CanvasGroup>("Fader").interactable);
    }

    [Fact]
    public void RandomTip()
    {
        Do("load Gameplay");
        // The tip shown must be one of the first six entries of TipsList.
        Assert.Contains(Text("Tip"), Get<RandomText>("Tip").TipsList.Take(6));
    }

    [Fact]
    public void SmallButtons()
    {
        Do("load Gameplay", "click UI OnCLickLevelStart", "click UI enableHeadShotEffect", "click UI MoreGames");
        Assert.True(Get<AudioSource>("UI").isPlaying);
        Assert.Equal(3, PlayerPrefs.GetInt("GrenadesAmount"));
        Assert.True(On("HeadShotEffect"));
        Assert.Contains("Application.OpenURL: https://play.google.com/store/apps/developer?id=", Log.ToString());
    }
}
