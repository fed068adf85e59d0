// Scene 3, "GamePlay": the level, the two heroes and the zombies as prefabs, the HUD, the joystick
// and fire button on a camera canvas, the mission targets along the street and the helicopter.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Build order matters: the shared explosion prefab and the `enemies` mask come first because
    /// the heroes, their bullets and the helicopter take them, and `level` must exist before the
    /// heroes and backgrounds are stored on it.
    /// </summary>
    static void GamePlay()
    {
        // The one mask holds both the BodyEnemy and Target layers, so explosions, hero bullets and
        // the melee box all reach zombies and the street's target boxes. GetMask depends on the
        // layer names that Register puts at 9 and 10.
        int enemies = LayerMask.GetMask("BodyEnemy", "Target");
        // One explosion template serves three users: this blast, every hero bullet through
        // prefabsFxExplosion, and the helicopter's bomb.
        GameObject explosion = Prefab("Explosion");
        Explosion blast = explosion.AddComponent<Explosion>();
        blast.layerInteract = enemies;

        // Both heroes are templates (Hero ends in Engine.Prefab) and are only handed to
        // LevelScripts; neither is placed in the scene here.
        LevelScripts level = Obj("LevelScripts").AddComponent<LevelScripts>();
        // Tommy and Marry are built alike: the same components, including the Tommy script, and
        // the same guns. They differ only in name, sprite and maximum health, 100 against 80.
        level._Tommy = Hero("Tommy", 100, explosion, enemies);
        level._Marry = Hero("Marry", 80, explosion, enemies);

        // Both background roots start inactive and are kept together in level._background.
        GameObject city = Obj("CityBackground", null, 0, 0, false);
        AutoGenerateBackground houses = city.AddComponent<AutoGenerateBackground>();
        // The three house sprites are built with the same two numbers, 6 and 4.
        houses.sprites = new[] { new Sprite("House", 6, 4), new Sprite("Shop", 6, 4), new Sprite("Ruin", 6, 4) };
        houses.numberPreload = 6;
        // Both backgrounds start at x -12 and share distanceDeActive 15. The houses sit at y 2,
        // two above the road.
        houses.startPostion = new Vector3(-12, 2);
        houses.distanceDeActive = 15;
        GameObject bridge = Obj("BridgeBackground", null, 0, 0, false);
        BackgroundParallax road = bridge.AddComponent<BackgroundParallax>();
        // Two road segment templates, a whole and a broken one, with segmentLenght 10 and four
        // preloaded.
        road.segments = new[] { Prefab("BridgeSegment"), Prefab("BrokenBridgeSegment") };
        road.segmentLenght = 10;
        road.numberPreload = 4;
        road.startPostion = new Vector3(-12, 0);
        road.distanceDeActive = 15;
        level._background = new[] { city, bridge };

        GameObject camera = Obj("Camera");
        camera.tag = "MainCamera";
        // The camera's z of -10 puts it in front of everything that Obj places at z 0.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        // The camera's own box is solid (not a trigger), 21.8 by 10.
        Box(camera, 21.8f, 10, false);
        CameraMove follow = camera.AddComponent<CameraMove>();
        // The follow limits are x from -1 to 2 and y from -5 to 5.
        follow.deltaMove.deltaX = new Vector2(-1, 2);
        follow.deltaMove.deltaY = new Vector2(-5, 5);
        // Wall always puts its wall at the camera's local x 0, so the left and right walls differ
        // here only by name. Both are 1 wide and 10 high, and only these two are stored on
        // CameraMove.
        follow.wallLeft = Wall("WallLeft", camera, 0, 1, 10).transform;
        follow.wallRight = Wall("WallRight", camera, 0, 1, 10).transform;
        // The top and bottom walls are children of the camera, so they move with it. They sit at
        // local y 1.5 and -4.5, are 30 wide and 1 high, and are kept in no field.
        Wall("WallTop", camera, 1.5f, 30, 1);
        Wall("WallBottom", camera, -4.5f, 30, 1);

        GameObject ui = Ui("GameCanvas", null);
        ui.AddComponent<Canvas>();
        UIInterfaceScript screens = ui.AddComponent<UIInterfaceScript>();
        // A chained assignment: the HUD object is both screens.gamePlayPanel and `hud`. It starts
        // inactive, so none of its children can be clicked until it is switched on.
        GameObject hud = screens.gamePlayPanel = Ui("GamePanel", ui, false);
        GamePanel panel = hud.AddComponent<GamePanel>();
        panel.healthBar = Picture("HealthBar", hud, "HealthBar");
        panel.weapponIcon = Picture("GunIcon", hud);
        panel.bulletTotalRemain = Label("Ammo", hud);
        panel.itemIcon = Picture("BoostIcon", hud);
        panel.itemTotalRemain = Label("BoostCount", hud);
        panel.targetIcon = Picture("TargetIcon", hud);
        panel.targetTotalRemain = Label("TargetProgress", hud);
        // The pause button is wired to UIInterfaceScript; the swap and boost buttons below go to
        // GamePanel. Host.Click tries the button object's own scripts first and the wired one
        // last.
        Button("PauseButton", hud, screens);
        Button("SwapButton", hud, panel);
        Button("BoostButton", hud, panel);
        Button("NextBoost", hud, panel);
        Button("PreviousBoost", hud, panel);

        // The results panel gets three references: UIInterfaceScript's gameOverPanel, GamePanel's
        // gameovers, and `results`.
        GameObject results = screens.gameOverPanel = panel.gameovers = Ui("GameOverPanel", ui, false);
        GameOver over = results.AddComponent<GameOver>();
        over.resultMessage = Label("Result", results);
        over.zombieValue = Label("Kills", results);
        over.coinValue = Label("Coins", results);
        over.cashValue = Label("Cash", results);
        // GameEndPanel is an inactive child of the inactive results panel, so it counts as active
        // only when both are switched on.
        over.Gameend = Ui("GameEndPanel", results, false);
        Label("GameEndText", over.Gameend, "You found the way out of the city!");
        Button("CloseGameEnd", over.Gameend, over);
        // All five result buttons go to UIInterfaceScript, which is why each needs a distinct
        // object name.
        foreach (string b in new[] { "ReplayButton", "LevelButton", "HomeButton", "RateUsButton", "MoreGamesButton" }) Button(b, results, screens);

        GameObject pause = screens.pausePanel = Ui("PausePanel", ui, false);
        PausePanel paused = pause.AddComponent<PausePanel>();
        paused.missionText = Label("MissionText", pause);
        paused.missionProgress = Label("MissionProgress", pause);
        paused.targetIcon = Picture("MissionIcon", pause);
        // The pause panel's buttons are named PauseLevelButton and PauseHomeButton rather than
        // LevelButton and HomeButton. With the same names, Host's lookup by name could hit the
        // results panel's buttons.
        foreach (string b in new[] { "ResumeButton", "PauseLevelButton", "PauseHomeButton" }) Button(b, pause, screens);

        GameObject rate = screens.rateUsPanel = Ui("RateUsPanel", ui, false);
        SendMail mail = rate.AddComponent<SendMail>();
        Button("RateEmail", rate, mail);
        Button("RateStar", rate, mail);

        // Touch controls live on a second canvas, separate from GameCanvas. No camera is given to
        // its ScreenSpaceCamera mode here.
        GameObject controls = Ui("ControlCanvas", null);
        Canvas touchCanvas = controls.AddComponent<Canvas>();
        touchCanvas.renderMode = RenderMode.ScreenSpaceCamera;
        // The joystick and fire button share y -240 at opposite x (-660 and 700). The cast on the
        // next line works because Ui has added a RectTransform.
        GameObject stick = Ui("Joystick", controls, true, -660, -240);
        ((RectTransform)stick.transform).sizeDelta = new Vector2(300, 300);
        JoystickController joystick = stick.AddComponent<JoystickController>();
        joystick.imageFocus = Picture("Focus", stick, "JoystickArrow").transform;
        // Of the two focus images, only FakeFocus (idle) starts visible; RealFocus (pressed) is
        // built inactive through Picture's last argument.
        joystick.realFocus = Picture("RealFocus", stick, "JoystickPressed", false).gameObject;
        joystick.fakeFocus = Picture("FakeFocus", stick, "JoystickIdle").gameObject;
        // The fire button gets no Image and no Button, only ButtonHandleEvent with typeHanle FIRE,
        // so Host's click checks find no button to refuse.
        Ui("FireButton", controls, true, 700, -240).AddComponent<ButtonHandleEvent>().typeHanle = HandleButon.FIRE;

        // The gold coin is the drop for ordinary zombies; the boss drops the cash coin built on
        // the next lines.
        GameObject gold = Coin("GoldCoin", CoinItem.NameCoin.GOLD_COIN);
        ZombieSpawner spawner = Obj("ZombieSpawner").AddComponent<ZombieSpawner>();
        // The ordinary zombie has 40 health and hits for 10, the boss 300 and 25. Their target
        // strings ZOMBIES and BOSS match names in MisionSprite's sprite list, as GAS_BOXES and
        // GREEN_BOXS below do.
        spawner.holdZombie = Hole("ZombieHole", Zombie("Zombie", 40, 10, "ZOMBIES", gold));
        spawner.holdBoss = Hole("BossHole", Zombie("Boss", 300, 25, "BOSS", Coin("CashCoin", CoinItem.NameCoin.CASH)));
        GameObject green = Coin("GreenCoin", CoinItem.NameCoin.GREEN_COIN);
        // Ten rounds place 30 scene targets in a 15-unit rhythm. For i = 0: gas tank at (12, -1),
        // fuel tank at (17, -2.5), arcade box at (22, 0). For i = 9 they are at x 147, 152 and
        // 157.
        for (int i = 0; i < 10; i++)
        {
            Target("GasTank" + i, 12 + 15 * i, -1, "GAS_BOXES", null);
            Target("FuelTank" + i, 17 + 15 * i, -2.5f, "GREEN_BOXS", null);
            // Arcade boxes carry an empty target name and drop the green coin; the tanks drop
            // nothing.
            Target("ArcadeBox" + i, 22 + 15 * i, 0, "", green);
        }

        // The helicopter starts inactive at (0, 9), and the same object is stored on
        // UIInterfaceScript and LevelScripts.
        GameObject copter = screens.helicopter = level.helicopter = Obj("Helicopter", null, 0, 9, false);
        copter.AddComponent<SpriteRenderer>().sprite = new Sprite("Helicopter");
        Helicopter heli = copter.AddComponent<Helicopter>();
        // PickUpPoint sits 9 below its parent. With the helicopter unparented at (0, 9), that is
        // world (0, 0).
        heli.pickUpPoint = Obj("PickUpPoint", copter, 0, -9).transform;
        heli.bomb = explosion;
        // The bombs are the shared explosion template, four in all.
        heli.bombTotal = 4;
        Animator flight = copter.AddComponent<Animator>();
        // The three flight states are Arrive, which names Hover as the state after it, Hover, and
        // Leave. The animation events name GenBomb and ShowMissionComplete.
        flight.AddState("Arrive", 2, "Hover").Event(1, "GenBomb");
        flight.AddState("Hover");
        flight.AddState("Leave", 2).Event(2, "ShowMissionComplete");
    }

    // A template: it takes no part in frames or look-ups until SmartPool or Instantiate clones it.
    static GameObject Prefab(string name)
    {
        GameObject go = Obj(name);
        // The sprite takes the object's own name, so Prefab("Explosion") shows the sprite
        // "Explosion".
        go.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
        return Engine.Prefab(go);
    }

    /// <summary>
    /// The sizes used across this file are 21.8 by 10 for the camera, 0.8 by 1.6 for bodies, 1 by
    /// 1.2 for hit boxes and targets, and 0.5 by 0.5 for coins. Only hit boxes and coins are
    /// triggers.
    /// </summary>
    static BoxCollider2D Box(GameObject go, float width, float height, bool trigger)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// Each wall is a camera child at local (0, y) on the Wall layer (11 in Register), with a solid
    /// box.
    /// </summary>
    static GameObject Wall(string name, GameObject camera, float y, float width, float height)
    {
        GameObject wall = Obj(name, camera, 0, y);
        wall.layer = LayerMask.NameToLayer("Wall");
        Box(wall, width, height, false);
        return wall;
    }

    // A blow's hit box, off until the attack state turns it on.
    static GameObject HitBox(GameObject owner, float x, int damage, int layers)
    {
        // The box is a child at local (x, 0), so it moves with its owner. Its mask decides which
        // bodies it hits: `enemies` for heroes, BodyPlayer for zombies.
        GameObject box = Obj("AttackHitBox", owner, x, 0, false);
        Box(box, 1, 1.2f, true);
        AttackHitBox hit = box.AddComponent<AttackHitBox>();
        hit.damage = damage;
        hit.layerInteract = layers;
        return box;
    }

    static GameObject Hero(string name, int health, GameObject explosion, int enemies)
    {
        GameObject hero = Obj(name);
        hero.tag = TagManagers.PlayerTag;
        hero.layer = LayerMask.NameToLayer("BodyPlayer");
        // The x scale of -1 mirrors the hero and its children. The fire point at local x -0.9 and
        // the melee box at -0.7 therefore land on the world +x side of the hero.
        hero.transform.localScale = new Vector3(-1, 1, 1);
        hero.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
        Box(hero, 0.8f, 1.6f, false);
        hero.AddComponent<HealthController>().MaxHealth = health;
        Animator animator = hero.AddComponent<Animator>();
        animator.AddState("Idle", 0, null, new SetStateSMB { animParam = AnimatorParams.AnimaParam.WeaponState });
        // Attack lasts 0.4 and names Idle as its next state. Its SetStateSMB uses AttackState with
        // numberAnimationRandom 3.
        animator.AddState("Attack", 0.4f, "Idle", new SMBPlayerAttack(), new SetStateSMB { animParam = AnimatorParams.AnimaParam.AttackState, numberAnimationRandom = 3 });
        animator.AddState("Dead");
        hero.AddComponent<Tommy>();
        hero.AddComponent<CharacterInputController>();
        CharacterWeaponController weapons = hero.AddComponent<CharacterWeaponController>();
        weapons.firePoint = Obj("FirePoint", hero, -0.9f, 0.3f).transform;
        weapons.meleeObject = HitBox(hero, -0.7f, 40, enemies);
        // These arrays run in parallel with Guns. Pistol is 20 damage, 60 ammo, 0.3 rate; Uzi 10,
        // 120, 0.1; Shotgun 45, 40, 0.6; Rocket 60, 10, 1. A gun added to Guns without a value
        // here throws IndexOutOfRangeException in the loop.
        int[] damage = { 20, 10, 45, 60 }, ammo = { 60, 120, 40, 10 };
        float[] rate = { 0.3f, 0.1f, 0.6f, 1 };
        // There is one slot more than the guns. The last slot, index 4 with four guns, is the
        // melee entry: gunIndex -1, no bullet, fireRate 0.5.
        weapons.weapons = new CharacterWeaponController.Weapon[Guns.Length + 1];
        for (int i = 0; i < Guns.Length; i++)
        {
            // Each Hero call builds its own four bullet templates, named like "PistolBullet".
            BulletController bullet = Prefab(Guns[i] + "Bullet").AddComponent<BulletController>();
            bullet.damage = damage[i];
            bullet.speed = 15;
            bullet.widthBullet = 1.5f;
            bullet.layerInteract = enemies;
            // Only the Rocket bullet is flagged to explode, though every bullet is handed the
            // explosion template.
            bullet.canGenExplosion = Guns[i] == "Rocket";
            bullet.prefabsFxExplosion = explosion;
            // twoHands is false only for index 0, the pistol.
            weapons.weapons[i] = new CharacterWeaponController.Weapon { gunIndex = i, bullet = bullet.gameObject, maxBullet = ammo[i], fireRate = rate[i], twoHands = i > 0 };
        }
        weapons.weapons[Guns.Length] = new CharacterWeaponController.Weapon { gunIndex = -1, fireRate = 0.5f };
        // The arm is a live child at local (0, 0.2). The Hand and Weapon sprites sit at the arm's
        // origin.
        GameObject arm = Obj("Arm", hero, 0, 0.2f);
        arm.AddComponent<SpriteRenderer>();
        TommyArmController arms = arm.AddComponent<TommyArmController>();
        arms.spriteOnHandWp = new Sprite("OneHandArm");
        arms.spriteTwoHandWp = new Sprite("TwoHandArm");
        Obj("Hand", arm).AddComponent<SpriteRenderer>().sprite = new Sprite("Hand");
        Obj("Weapon", arm).AddComponent<SpriteRenderer>().sprite = new Sprite("Weapon");
        // LevelScripts receives this template, not a scene hero.
        return Engine.Prefab(hero);
    }

    static GameObject Zombie(string name, int health, int damage, string target, GameObject coin)
    {
        // Prefab already adds the sprite named after the zombie.
        GameObject zombie = Prefab(name);
        zombie.tag = "Enemy";
        // The BodyEnemy layer puts zombies inside `enemies`, so hero bullets and melee hit them.
        zombie.layer = LayerMask.NameToLayer("BodyEnemy");
        Box(zombie, 0.8f, 1.6f, false);
        zombie.AddComponent<HealthController>().MaxHealth = health;
        zombie.AddComponent<SortingLayerBaseOnYAxis>();
        Animator animator = zombie.AddComponent<Animator>();
        // CreapUp lasts 1 and names Walk as its next state; Attack (0.8) and Hurt (0.3) also name
        // Walk. Dead carries two state scripts and names no next state.
        animator.AddState("CreapUp", 1, "Walk", new SMBCreapUp());
        animator.AddState("Walk");
        animator.AddState("Attack", 0.8f, "Walk", new SMBAttack { offset = 0.4f });
        animator.AddState("Hurt", 0.3f, "Walk", new SMBHurt());
        animator.AddState("Dead", 0, null, new SMBZombieDead(), new SMBDead());
        LittleZombieController controller = zombie.AddComponent<LittleZombieController>();
        controller.targetName = target;
        controller.coin = coin;
        // The zombie's hit box is on its unflipped -x side and masks only BodyPlayer.
        controller.attackObject = HitBox(zombie, -0.6f, damage, LayerMask.GetMask("BodyPlayer"));
        // effectDead holds a single BloodEffect child, inactive.
        controller.effectDead = new[] { Obj("BloodEffect", zombie, 0, 0, false) };
        return Engine.Prefab(zombie);
    }

    static GameObject Hole(string name, GameObject zombie)
    {
        // The hole is a sprite template whose spawn point and Shred effect are its children at its
        // origin; Shred is inactive.
        GameObject hole = Prefab(name);
        HoldSpawnZombie spawn = hole.AddComponent<HoldSpawnZombie>();
        spawn.zombiePrefab = zombie;
        spawn.positionSpawn = Obj("SpawnPoint", hole).transform;
        spawn.fx_Shred = Obj("Shred", hole, 0, 0, false);
        return Engine.Prefab(hole);
    }

    static GameObject Coin(string name, CoinItem.NameCoin type)
    {
        // Coins are trigger boxes that carry their CoinItem type.
        GameObject coin = Prefab(name);
        coin.AddComponent<CoinItem>().currentCoinType = type;
        Box(coin, 0.5f, 0.5f, true);
        return coin;
    }

    static void Target(string name, float x, float y, string target, GameObject drop)
    {
        // Targets are placed straight in the scene, not made templates.
        GameObject box = Obj(name, null, x, y);
        // The Target layer (10) is part of `enemies`, which is why bullets and explosions reach
        // these boxes.
        box.layer = LayerMask.NameToLayer("Target");
        // Trailing digits are trimmed for the sprite name, so GasTank0 to GasTank9 all show
        // "GasTank" and ArcadeBox3 shows "ArcadeBox".
        box.AddComponent<SpriteRenderer>().sprite = new Sprite(name.TrimEnd("0123456789".ToCharArray()));
        Box(box, 1, 1.2f, false);
        // Every target gets MaxHealth 30, whatever its kind.
        box.AddComponent<HealthController>().MaxHealth = 30;
        TargetObject item = box.AddComponent<TargetObject>();
        item.targetName = target;
        item.dropItem = drop;
    }
}
