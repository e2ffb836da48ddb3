using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes "Main" and "Gameplay" as the editor would lay them out: only the objects the scripts use,
/// named plainly, joined as the scripts expect, with the values an inspector would give them. No art:
/// sprites and clips are blank placeholders.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.RegisterScene("Main", BuildMain);
        Host.RegisterScene("Gameplay", BuildGameplay);
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        // A null parent leaves the object at the root.
        go.transform.SetParent(parent?.transform);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        // Each call makes one new object per component, named as given.
        return Obj(name, parent, active).AddComponent<T>();
    }

    static Image Img(string name, string sprite, GameObject parent = null)
    {
        var image = Add<Image>(name, parent);
        // Placeholder sprites carry only a name. Show prints that name, so sprite swaps stay
        // visible.
        image.sprite = new Sprite { name = sprite };
        return image;
    }

    static GameObject Anim(string name, GameObject parent, bool enabled)
    {
        var animator = Add<Animator>(name, parent);
        animator.enabled = enabled;
        return animator.gameObject;
    }

    static GameObject Prefab(string name)
    {
        var go = Obj(name);
        // Scripts copy these with Instantiate: Respawn copies the plant, and Spawner copies the
        // zombie and the minion.
        Host.MakePrefab(go);
        return go;
    }

    /// <summary>Fills a field as the inspector does, private [SerializeField] ones too.</summary>
    static void Field(object target, string name, object value)
    {
        // NonPublic is needed to reach [SerializeField] privates. An unknown name gives a null
        // FieldInfo and throws, which stops the build.
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    static void Card(WeaponStatus card, int id, int price, bool primary)
    {
        string name = card.gameObject.name;
        card.gunID = id;
        card.gunPrice = price;
        card.isPrimary = primary;
        // Each card's parts are children named after it, e.g. Card3Buy and Card3Lock.
        card.buyBtn = Obj(name + "Buy", card.gameObject);
        card.playBtn = Obj(name + "Play", card.gameObject);
        card.lockObject = Obj(name + "Lock", card.gameObject);
        card.pricePanel = Obj(name + "Price", card.gameObject);
        Add<Text>(name + "PriceText", card.pricePanel);
    }

    static void BuildMain()
    {
        var services = Obj("Services");
        services.AddComponent<AddsManager>();
        services.AddComponent<InAppManager>();
        var menu = Obj("Menu");
        var shop = menu.AddComponent<WeaponSelection>();
        var tabs = menu.AddComponent<MenuManager>();
        menu.AddComponent<AudioSource>();
        shop.clicksound = new AudioClip { name = "Click" };
        shop.selected = new Sprite { name = "Selected" };
        shop.nonSelected = new Sprite { name = "NotSelected" };
        shop.selectedCategory = new Color(1f, 0.8f, 0f);
        shop.nonSelectedCategory = new Color(1f, 1f, 1f);
        shop.mainCanvas = Add<CanvasGroup>("Canvas");
        var canvas = shop.mainCanvas.gameObject;
        tabs.weapon = Add<CanvasGroup>("WeaponPanel", canvas);
        // The CanvasGroup and the Weapon object are the same object, because MenuManager hides the
        // tab both by SetActive and by alpha.
        tabs.Weapon = tabs.weapon.gameObject;
        tabs.Shop = Obj("StorePanel", canvas, false);
        tabs.UperGunSelection = Obj("UpperGunSelection", canvas);
        // Both tabs start with the "Tab" sprite. MenuManager.Start gives WeaponTab "TabSelected";
        // OpenShop then moves "Tab" to WeaponTab and "TabSelected" to StoreTab.
        tabs._weapon = Img("WeaponTab", "Tab", canvas).gameObject;
        tabs._shop = Img("StoreTab", "Tab", canvas).gameObject;
        tabs.SelectedImage = Img("TabSelected", "TabSelected", canvas);
        tabs.UnlockPanel = Obj("UnlockPanel", canvas, false);

        shop.primaryCategoryText = Add<Text>("PrimaryCategory", tabs.Weapon);
        shop.primaryGunsPanel = Obj("GunPanel", tabs.Weapon);
        // One object serves as both the 3D parent and the gun parent.
        shop.primaryGuns3DParent = shop.gunParent = Obj("GunCarousel");
        shop.gunParent.transform.eulerAngles = new Vector3(10f, 0f, 5f);
        shop.CanvasGroupObjet = Add<CanvasGroup>("GunButtons", tabs.Weapon);
        // Card 2 is the cross.
        int[] prices = { 0, 500, 100, 1000, 1500 };
        // All four arrays are indexed together. Card i, 3D gun i, button i and big image i belong
        // to one gun, and card i gets gun ID i.
        shop.primaryGuns = new GameObject[prices.Length];
        shop.primaryGuns3D = new GameObject[prices.Length];
        shop.primaryBtnImage = new Image[prices.Length];
        shop.BigImagesOfGun = new GameObject[prices.Length];
        for (int i = 0; i < prices.Length; i++)
        {
            var card = Add<WeaponStatus>("Card" + i, shop.primaryGunsPanel, false);
            // A price of 0 for card 0 matches PrefsManager, where gun 0 alone reads as unlocked on
            // a new save.
            Card(card, i, prices[i], true);
            shop.primaryGuns[i] = card.gameObject;
            shop.primaryGuns3D[i] = Obj("Gun3D" + i, shop.gunParent);
            shop.primaryBtnImage[i] = Img("GunButton" + i, "NotSelected", shop.CanvasGroupObjet.gameObject);
            shop.BigImagesOfGun[i] = Obj("BigImage" + i, tabs.Weapon, false);
        }
        // Secondary 0 costs 300. PrefsManager gives secondaries no default unlock, so it starts
        // locked.
        Card(Add<WeaponStatus>("Secondary0", tabs.Weapon), 0, 300, false);
        var carouselStatus = Add<WeaponStatus>("CarouselStatus", shop.gunParent);
        carouselStatus.enabled = false;
        carouselStatus.lockObject = Obj("CarouselLock", shop.gunParent);
        shop.weaponStatusRef = carouselStatus.gameObject;
        shop.totalCash = Add<Text>("TotalCash", tabs.Weapon);
        shop.CurrentCross = Add<Text>("CrossCount", tabs.Weapon);
        shop.primaryBuyPopUp = Obj("BuyPopup", canvas, false);
        shop.secondaryBuyPopUp = Obj("SecondaryBuyPopup", canvas, false);
        shop.notEnoughCash = Obj("NotEnoughCash", canvas, false);
        shop.Warning = Add<Text>("Warning", canvas, false);

        var store = tabs.Shop.AddComponent<Shop>();
        store.bg = Img("ThumbSelected", "ThumbSelected", tabs.Shop).gameObject;
        store.bg2 = Img("ThumbNormal", "ThumbNormal", tabs.Shop).gameObject;
        store.AllStoreImges = new GameObject[3];
        store.SmallImages = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            store.AllStoreImges[i] = Obj("StoreItem" + i, tabs.Shop, false);
            store.SmallImages[i] = Img("Thumb" + i, "ThumbNormal", tabs.Shop).gameObject;
        }
    }

    static Spawner Boss(string name, float hitPoints, Spawner.BossType type, GameObject parent, GameObject zombie, GameObject minion, Vector3 position)
    {
        var boss = Obj(name, parent);
        boss.transform.position = position;
        boss.AddComponent<AI>().factionNum = 2;
        var spawner = boss.AddComponent<Spawner>();
        // CharacterDamage sits on the boss itself, where Spawner.Update looks it up with
        // GetComponent.
        spawner.DamageScript = boss.AddComponent<CharacterDamage>();
        // This is set before any frame because Spawner.Start caches it as the starting health.
        spawner.DamageScript.hitPoints = hitPoints;
        spawner.EnemyType = type;
        spawner.ZombieSpwaner = zombie;
        spawner.LittleSpiderSpwner = minion;
        spawner.ZombiePosition = Obj(name + "ZombiePoint", boss).transform;
        // The zombie point is five units along x from the boss, e.g. the spider at (60, 0, 10)
        // spawns zombies at (65, 0, 10).
        spawner.ZombiePosition.position = new Vector3(position.x + 5f, position.y, position.z);
        // Five minions spawn, then the loop idles. A later hit resets the count to 3, which allows
        // two more.
        spawner.MaxSpawnerEnemey = 5;
        return spawner;
    }

    static void Bar(UIController hud, string boss)
    {
        var bar = Obj(boss + "Bar", null, false);
        // The spider's field is spelled differently from the other three. Names must match
        // UIController's exactly, e.g. "Tree" fills EnemyHealthBarImagerTree.
        Field(hud, boss == "Spider" ? "EnemyHeathBarImage" : "EnemyHealthBarImager" + boss, bar);
        Field(hud, "EnemyHealthBar" + boss, Img(boss + "BarFill", "Bar", bar));
        Field(hud, "EnemyHealthText" + boss, Add<Text>(boss + "BarText", bar));
    }

    static void BuildGameplay()
    {
        var services = Obj("Services");
        services.AddComponent<AddsManager>();
        services.AddComponent<RateUS_Popup>();
        var ui = Obj("UI");
        var hud = ui.AddComponent<UIController>();
        var game = ui.AddComponent<GameManager>();
        // Both fields hold the same GameManager.
        hud.GameManagerObj = hud.gamemanagerObj = game;
        hud.source = ui.AddComponent<AudioSource>();
        hud.clickSound = new AudioClip { name = "Click" };
        hud.Dogcounter1 = hud.Dogcounter2 = true;
        hud.pauseDialog = Obj("PauseDialog", null, false);
        hud.sensitivitySlider = Add<Slider>("SensitivitySlider", hud.pauseDialog);
        hud.playerHealthText = Add<Text>("HealthText");
        hud.playerHealthBar = Img("HealthBar", "Bar");
        hud.ammoText = Add<Text>("AmmoText");
        hud.CarryablePlants = Add<Text>("HealthPlants");
        hud.CarryableVision = Add<Text>("VisionPlants");
        hud.XpTextOfplayer = Add<Text>("XpText");
        hud.WarningText = Add<Text>("WarningText", null, false);
        hud.gameOverDialog = Obj("GameOverDialog", null, false);
        hud.gameOverMessage = Add<Text>("GameOverMessage", hud.gameOverDialog);
        hud.levelCompleteDialog = Obj("LevelCompleteDialog", null, false);
        hud.loading = Obj("Loading", null, false);
        hud.headShotEffect = Obj("HeadShotEffect", null, false);
        hud.envoirment = Obj("Environment", null, false);
        hud.AiObjects = Obj("AiObjects", null, false);
        hud.TaskLists = Obj("TaskLists", null, false);
        // There are six tasks and six markers, since Spawner switches on TaskList[3] to [5] and
        // markers [2] to [5]. Only tasks 0 to 2 start visible.
        hud.TaskList = new GameObject[6];
        hud.TaskListMarkers = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            hud.TaskList[i] = Obj("Task" + i, hud.TaskLists, i < 3);
            hud.TaskListMarkers[i] = Obj("TaskMarker" + i, hud.TaskLists, false);
        }
        foreach (var boss in new[] { "Spider", "Tree", "Demon", "Witch" }) Bar(hud, boss);
        hud.Cross = Prefab("CrossPrefab");
        hud.Cross.AddComponent<BoxCollider>();
        hud.Cross.AddComponent<Cross>();

        // Tagged "Player", which is the tag PoisonWater compares in its triggers.
        var player = Obj("Player", null, true, "Player");
        player.AddComponent<BoxCollider>();
        hud.player = player.AddComponent<FPSPlayer>();
        hud.player.hitPoints = hud.player.maximumHitPoints = 100f;
        hud.playerWeapon = player.AddComponent<PlayerWeapons>();
        var pistol = Add<WeaponBehavior>("Pistol", player);
        pistol.bulletsLeft = 12;
        pistol.ammo = 48;
        hud.playerWeapon.CurrentWeaponBehaviorComponent = pistol;
        game.Player = player;
        game.PlayerSpawningPostions = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            game.PlayerSpawningPostions[i] = Obj("Spawn" + i).transform;
            // Spawn i sits at (40i, 0, 25i) facing 90i degrees, e.g. spawn 2 is at (80, 0, 50)
            // facing 180.
            game.PlayerSpawningPostions[i].position = new Vector3(40f * i, 0f, 25f * i);
            game.PlayerSpawningPostions[i].eulerAngles = new Vector3(0f, 90f * i, 0f);
        }

        var zombie = Prefab("ZombiePrefab");
        zombie.AddComponent<AI>().factionNum = 2;
        var minion = Prefab("MinionPrefab");
        minion.AddComponent<AI>().factionNum = 2;
        var treeGroup = hud.TreeotherThenArray = Obj("TreeGroup");
        var spider = Boss("Spider", 3500f, Spawner.BossType.Spider, null, zombie, minion, new Vector3(60f, 0f, 10f));
        var tree = Boss("TreeBoss", 2000f, Spawner.BossType.Tree, treeGroup, zombie, minion, new Vector3(-50f, 0f, 80f));
        var demon = Boss("Demon", 4500f, Spawner.BossType.Demon, null, zombie, minion, new Vector3(20f, 0f, 140f));
        var witch = Boss("Witch", 5000f, Spawner.BossType.Witch, null, zombie, minion, new Vector3(0f, 0f, 200f));
        // The tree boss points at itself, so Spawner's Tree-type check reads this object's own
        // CharacterDamage.
        tree.Tree = tree.gameObject;
        tree.gameObject.AddComponent<RemoveBody>().enabled = false;
        tree.gameObject.AddComponent<Animator>();
        // The demon's Tree is the witch. The demon's first death turns on Tree's MapMarker, which
        // is the witch's and is left off below until then.
        demon.Tree = witch.gameObject;
        witch.gameObject.AddComponent<MapMarker>().enabled = false;
        witch.LevelComplete = hud.levelCompleteDialog;
        var bosses = new[] { spider, tree, demon, witch };
        // Both arrays keep the order spider, tree, demon, witch, so an index means the same boss
        // in each.
        hud.AllOfEnemies = game.AllEnemies = System.Array.ConvertAll(bosses, b => b.gameObject);
        hud.Enemies = System.Array.ConvertAll(bosses, b => b.DamageScript);

        var watcher = Add<TreeFuckingTree>("TreeWatcher", treeGroup);
        watcher.MainTree = watcher.MainTreeAnim = tree.gameObject;
        watcher.TreeToHit = Anim("TreeToHit", treeGroup, true);
        watcher.OldTree = Obj("OldTree", treeGroup).transform;
        // TreeRagDoll is private, so it is filled through Field.
        Field(watcher, "TreeRagDoll", Prefab("TreeRagdollPrefab"));
        watcher.LivingTrees = new GameObject[6];
        watcher.DeadTrees = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            var living = Add<CharacterDamage>("LivingTree" + i, treeGroup);
            living.hitPoints = 100f;
            watcher.LivingTrees[i] = living.gameObject;
            watcher.DeadTrees[i] = Anim("DeadTree" + i, treeGroup, true);
            // The dead trees are built active with an enabled Animator, then switched off so they
            // start hidden.
            watcher.DeadTrees[i].SetActive(false);
        }

        hud.withCube = Obj("WitchCube", witch.gameObject);
        hud.firstMesh = Obj("WitchMesh1", witch.gameObject);
        hud.SeccondMesh = Obj("WitchMesh2", witch.gameObject);
        hud.firstMesh.AddComponent<SkinnedMeshRenderer>().enabled = false;
        hud.SeccondMesh.AddComponent<SkinnedMeshRenderer>().enabled = false;
        hud.firstMesh.AddComponent<AudioSource>();
        var eyes = hud.firstMesh.AddComponent<Frustum>();
        eyes.Player = hud.player;
        eyes.RedImage = Obj("RedImage", null, false);
        eyes.EyeImage = Obj("EyeImage", null, false);
        eyes.LaaughtSound = new AudioClip { name = "Laugh" };
        eyes.VisionBtn = hud.visionBtn = Anim("VisionButton", null, false);

        var dog = Obj("Dog");
        game.DogAi = dog.AddComponent<AI>();
        game.DogAi.factionNum = 1;
        dog.AddComponent<DogCross>().DogAi = game.DogAi;
        var humans = Obj("Humans");
        var humanCage = Obj("HumanCage", null, true, "HumanCage");
        var dogCage = Obj("DogCage", null, true, "DogCage");
        // The two pairs line up: humans with the human cage, and the dog with the dog cage.
        game.NotEnimies = new[] { humans, dog };
        game.Cage = new[] { humanCage, dogCage };
        var dogDoor = dogCage.AddComponent<CageDoor>();
        dogDoor.CageAnim = Anim("DogCageDoor", dogCage, false);
        dogDoor.DogAi = game.DogAi;
        var humanDoor = humanCage.AddComponent<CageDoor>();
        humanDoor.CageAnim = Anim("HumanCageDoor", humanCage, false);
        for (int i = 1; i <= 3; i++)
        {
            // The first human's fields have no suffix: i = 1 fills Human and DogAi, and i = 2
            // fills Human2 and DogAi2. The object names keep the digit.
            string n = i == 1 ? "" : "" + i;
            var human = Obj("Human" + i, humans);
            var ai = human.AddComponent<AI>();
            // This is one chained assignment. The value false flows right to left and disables
            // NPCAttack, CharacterDamage and AI.
            ai.enabled = human.AddComponent<CharacterDamage>().enabled = human.AddComponent<NPCAttack>().enabled = false;
            human.AddComponent<Animator>();
            Field(humanDoor, "Human" + n, human);
            Field(humanDoor, "DogAi" + n, ai);
            Field(humanDoor, "HumanAnimations" + n, human);
            Field(humanDoor, "Humanway" + n, Add<WaypointGroup>("HumanWay" + i));
        }
        var oldCage = Obj("OldCage");
        oldCage.AddComponent<CageDoor>().CageAnim = Anim("OldCageDoor", oldCage, false);

        game.currentCross = Add<Text>("CrossCount");
        game.DogFader = Obj("DogFader", null, false);
        game.wolf = Obj("Wolf", null, false);
        game.TipsList = Obj("TipsList", hud.TaskLists, false);
        game.TipsSelectedImage = Obj("TipsSelected", hud.TaskLists, false);
        game.ObjectivesList = Obj("ObjectivesList", hud.TaskLists);
        game.ObjectivesSelectedImage = Obj("ObjectivesSelected", hud.TaskLists);
        game.Fader = Obj("Fader", null, false);
        game.Fader.AddComponent<CanvasGroup>().alpha = 0f;
        var fader = game.Fader.AddComponent<FaderScript>();
        fader.TextIn = true;
        fader.Text = Add<TypeWriter>("IntroText", game.Fader);
        // Both fields are private arrays, so they are filled through Field.
        Field(fader, "enableObjects", new[] { Obj("IntroControls", null, false) });
        Field(fader, "disableThemWhenItsEnable", new[] { fader.Text.gameObject });

        var witchAi = Add<AiManagerScript>("AiManager");
        witchAi.Witch = witch.gameObject;
        witchAi.witchAiObj = witch.GetComponent<AI>();
        witchAi.eye = eyes.EyeImage;
        witchAi.redimage = eyes.RedImage;
        witchAi.DogBarking = Obj("DogBarking", null, false);
        witchAi.WitchPositions = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            witchAi.WitchPositions[i] = Obj("WitchPoint" + i).transform;
            // Witch point i sits at (30i, 0, 180 - 20i) facing 45 + 90i degrees, e.g. point 3 is
            // at (90, 0, 120) facing 315.
            witchAi.WitchPositions[i].position = new Vector3(30f * i, 0f, 180f - 20f * i);
            witchAi.WitchPositions[i].eulerAngles = new Vector3(0f, 45f + 90f * i, 0f);
        }

        foreach (var (name, x, speed, animSpeed) in new[] { ("Zombie", 10f, 4f, 1.5f), ("Zombie2", 14f, 6f, 2f) })
        {
            var enemy = Obj(name);
            enemy.transform.position = new Vector3(x, 0f, 20f);
            var enemyAi = enemy.AddComponent<AI>();
            enemyAi.factionNum = 2;
            enemyAi.runSpeed = speed;
            enemyAi.runAnimSpeed = animSpeed;
            // The Flesh child carries the collider and the "Flesh" tag, not the enemy itself.
            Obj(name + "Flesh", enemy, true, "Flesh").AddComponent<BoxCollider>();
        }

        var water = Obj("PoisonWater");
        // PoisonWater.Start takes the AudioSource from its own object, so the AudioSource must be
        // added here.
        water.AddComponent<AudioSource>();
        var poison = water.AddComponent<PoisonWater>();
        poison.PlayerHealthObj = hud.player;
        poison.WaterBubble = new AudioClip { name = "Bubbles" };
        Add<TreeDamage>("TreeDamage").Player = hud.player;
        var node = Add<TreeNode>("TreeNode");
        node.TreeAnim = Add<Animator>("NodeTree");
        node.Node = Obj("Node");
        node.Node.AddComponent<BoxCollider>().enabled = false;
        var plants = Add<Respawn>("PlantSpawner");
        plants.plant = Prefab("PlantPrefab");
        plants.pos = Obj("PlantPoint").transform;
        plants.pos.position = new Vector3(5f, 0f, 12f);
        Add<DeleteTree>("FallenTree");
        Add<DestroyAfter>("Smoke");
        Add<HunterLine>("Hunter").Line = Obj("HunterLaser", null, false);
        var blood = Obj("BloodEffect");
        blood.AddComponent<CanvasGroup>().alpha = 0f;
        blood.AddComponent<BloodEffectFader>().TextIn = true;
        var tip = Add<RandomText>("Tip");
        tip.Tips = tip.gameObject.AddComponent<Text>();
        tip.TipsList = new[]
        {
            "Place a cross to hold an enemy back.",
            "Free the dog: it follows you and guards you.",
            "Keep out of the poison water.",
            "Do not stand near the trees for long.",
            "Carry vision plants to see the witch coming.",
            "Free the captives before the night is over.",
        };
    }
}
