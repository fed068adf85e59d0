/*
 * Checks a running mission in the game scene, which the harness's Mission helper starts. Tests
 * place the hero and zombies, deal damage directly or hold buttons for a set time. They then read
 * HUD texts and sprites, the counters on MissionManager and the Engine.Played sound log. Items set
 * through GameData before Mission starts are the boosts the HUD offers.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 17 to 25: playing a mission in "GamePlay".
public class PlayTests : GameTest
{
    /// <summary>
    /// The text is read anew on each access, so it follows the HUD of whichever mission is running.
    /// </summary>
    static string Progress { get { return Find<Text>("TargetProgress").text; } }
    static CharacterWeaponController Weapons { get { return Hero.GetComponent<CharacterWeaponController>(); } }

    [Fact]
    public void LevelStartsWithTheEquippedHeroMissionAndBackground()
    {
        // The second argument picks the hero: 1 gives Marry, and leaving it out gives Tommy.
        // Mission 3 is a defense mission set on the bridge.
        Mission(3, 1);
        Assert.Equal("Marry(Clone)", Hero.name);
        Assert.Equal(MissionData.MISSION_TYPE.DEFENSE, MissionManager.missionData.currentMissionType);
        Assert.True(Find("BridgeBackground").activeSelf);
        Assert.False(Find("CityBackground").activeSelf);
        Assert.True(Find("GamePanel").activeSelf);
        Mission(2);
        Assert.Equal("Tommy(Clone)", Hero.name);
        Assert.True(Find("CityBackground").activeSelf);
        NoErrors();
    }

    [Fact]
    public void HudShowsHealthGunBoostAndProgress()
    {
        // Item 2's value is set twice, giving a stock of 2 that the boost count shows.
        GameData.SetValueItem("item", 2, 1);
        GameData.SetValueItem("item", 2, 1);
        GameData.EquipItem("item", 2, 1);
        Mission(1);
        // 25 damage out of 100 leaves the health bar three quarters full.
        Hero.GetDamage(25, Vector3.zero);
        Run("wait 0.1");
        Assert.Equal(0.75f, Find<Image>("HealthBar").fillAmount, 3);
        Assert.Equal("Pistol", Find<Image>("GunIcon").sprite.name);
        Assert.Equal("60", Find<Text>("Ammo").text);
        Assert.Equal("Health", Find<Image>("BoostIcon").sprite.name);
        Assert.Equal("2", Find<Text>("BoostCount").text);
        Assert.Equal("ZOMBIES", Find<Image>("TargetIcon").sprite.name);
        Assert.Equal("0/20", Progress);
        // Mission 2 shows a bare number rather than a count over a goal, expected to read 58 after
        // 2 s.
        Mission(2);
        Run("wait 2");
        Assert.Equal("58", Progress);
        Mission(4);
        // Mission 4's progress follows the hero's position: at x 3.5 it shows 3 of 150, with the
        // fraction dropped.
        Hero.transform.position = new Vector3(3.5f, 0, 0);
        Run("wait 0.1");
        Assert.Equal("3/150", Progress);
    }

    [Fact]
    public void JoystickWalksTheHeroAndTheCameraAndBackgroundsFollow()
    {
        Mission(1);
        // Protection keeps zombies from cutting the walk short.
        Hero.healthController.isProtected = true;
        Run("touch 300 200", "press Joystick", "wait 0.5");
        Assert.InRange(Hero.transform.position.y, -1.1f, -0.9f);
        Run("touch 400 300", "wait 4");
        Assert.InRange(Hero.transform.position.x, 11, 12.5f);
        // Walking toward positive x sets localScale.x to -1, and walking back restores it to 1.
        Assert.Equal(-1, Hero.transform.localScale.x);
        float camera = At("Camera").x;
        // Going right, the camera trails the hero by 0 to 3 units. Going left, the camera moves
        // back only 1.5 to 2 units while the hero ends about 8.2 units to its left.
        Assert.InRange(Hero.transform.position.x - camera, 0, 3);
        // Only active bridge segments are counted: four are kept, one of them at x 33.
        float[] segments = Find("BridgeBackground").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.position.x).ToArray();
        Assert.Equal(4, segments.Length);
        Assert.Contains(33, segments);
        Run("touch 200 300", "wait 5", "release Joystick", "touch");
        Assert.Equal(1, Hero.transform.localScale.x);
        Assert.InRange(At("Camera").x, camera - 2.01f, camera - 1.5f);
        Assert.InRange(Hero.transform.position.x - At("Camera").x, -8.3f, -8.1f);
        NoErrors();
    }

    [Fact]
    public void HoldingFireShootsUntilAmmoRunsOutAndRocketsExplode()
    {
        // From x 8, holding fire for 1 s fires four pistol shots, takes ammo from 60 to 56 and
        // destroys GasTank0.
        Mission(1, 0, 0, 3);
        Hero.transform.position = new Vector3(8, -1.3f, 0);
        Run("press FireButton", "wait 1", "release FireButton");
        Assert.Equal("56", Find<Text>("Ammo").text);
        Assert.Equal(4, Engine.Played.Count(s => s == "CharacterAttack: pistol_shot"));
        Assert.False(Find("GasTank0").activeSelf);
        // With one bullet left, holding fire plays only a shot and then out_of_ammo. Distinct
        // keeps the order in which sounds first appear, so the shot must come first.
        Weapons.currentWeapon.currentBullet = 1;
        Engine.Played.Clear();
        Run("press FireButton", "wait 1", "release FireButton");
        Assert.Equal(new[] { "CharacterAttack: pistol_shot", "CharacterAttack: out_of_ammo" }, Engine.Played.Distinct());

        // The rocket fired from x 20 destroys GasTank1, and its explosion also kills the zombie at
        // x 28.
        Run("click SwapButton SwapWeapon");
        Hero.transform.position = new Vector3(20, -1.3f, 0);
        LittleZombieController zombie = Zombie(28, -1);
        Run("press FireButton", "wait 0.5", "release FireButton");
        Assert.False(Find("GasTank1").activeSelf);
        Assert.Contains("Explosion: explosion", Engine.Played);
        Assert.Equal(0, zombie.GetComponent<HealthController>().CurrentHealth);
    }

    [Fact]
    public void SwappingCyclesGunsAndMeleeAndASwingHitsAZombie()
    {
        Mission(1, 0, 0, 3);
        // The arm sprite follows the weapon: one hand for the pistol, two hands for the rocket,
        // and one hand for melee.
        SpriteRenderer arm = Find<SpriteRenderer>("Arm");
        Assert.Equal("OneHandArm", arm.sprite.name);
        Run("click SwapButton SwapWeapon");
        Assert.Equal("Rocket", Find<Image>("GunIcon").sprite.name);
        Assert.Equal("TwoHandArm", arm.sprite.name);
        Run("click SwapButton SwapWeapon");
        // gunIndex -1 is the melee weapon, reached after the last gun. One more swap wraps around
        // to gun 0.
        Assert.Equal(-1, Weapons.currentWeapon.gunIndex);
        Assert.Equal("OneHandArm", arm.sprite.name);
        // A zombie at 1, 0 is within reach, and a single stick hit kills it.
        LittleZombieController zombie = Zombie(1, 0);
        Run("press FireButton", "wait 0.2", "release FireButton");
        Assert.Contains("CharacterAttack: stick_hit", Engine.Played);
        Assert.Equal(0, zombie.GetComponent<HealthController>().CurrentHealth);
        Run("click SwapButton SwapWeapon");
        Assert.Equal(0, Weapons.currentWeapon.gunIndex);
    }

    [Fact]
    public void ZombiesClimbOutChaseAttackAreHurtAndDie()
    {
        Mission(1);
        new GameObject("SingletonManager"); // the pool's container may already stand in the scene
        // The loop waits at most 300 frames for a hole, so a missing spawn fails the asserts below
        // instead of hanging.
        for (int i = 0; i < 300 && GameObject.Find("ZombieHole(Clone)") == null; i++) Engine.Frame();
        Assert.Contains("ZombieRaise: zombie_rise", Engine.Played);
        LittleZombieController zombie = Find<LittleZombieController>("Zombie(Clone)");
        float side = Mathf.Sign(zombie.transform.position.x - Hero.transform.position.x);
        // A zombie's localScale.x equals the sign of its offset from the hero.
        Assert.Equal(side, zombie.transform.localScale.x);
        Assert.Equal("CreapUp", zombie.GetComponent<Animator>().CurrentState);
        float distance = Vector3.Distance(zombie.transform.position, Hero.transform.position);
        Run("wait 1.5");
        Assert.Equal("Walk", zombie.GetComponent<Animator>().CurrentState);
        Assert.True(Vector3.Distance(zombie.transform.position, Hero.transform.position) < distance);
        // The loop allows up to 600 frames for the first attack, which takes 10 of the hero's 100
        // health.
        for (int i = 0; i < 600 && Hero.healthController.CurrentHealth == 100; i++) Engine.Frame();
        Assert.Equal(90, Hero.healthController.CurrentHealth);
        Assert.Contains(Engine.Played, s => s.StartsWith("ZombieAttack"));
        // 10 damage puts the zombie in its hurt state. 30 more, 40 in all, kills it, counts one
        // kill, drops a coin and shows blood. 3 s later the zombie is deactivated.
        zombie.GetDamage(10, Vector3.zero);
        Run("wait 0.1");
        Assert.True(zombie.IsHurting);
        zombie.GetDamage(30, Vector3.zero);
        Run("wait 0.1");
        Assert.Contains("ZombieDead: zombie_die", Engine.Played);
        Assert.True(zombie.transform.Find("BloodEffect").gameObject.activeSelf);
        Assert.Equal(1, MissionManager._zombieKill);
        Assert.NotNull(GameObject.Find("GoldCoin(Clone)"));
        Run("wait 3");
        Assert.False(zombie.gameObject.activeSelf);
    }

    [Fact]
    public void TouchedCoinsCountAndDriftToTheHero()
    {
        // A dropped coin stays where it fell until it is collected. magnetCoin draws it in within
        // 1 s, adding 1 to _coin and playing the coin sound.
        Mission(9);
        Zombie(3, 0).GetDamage(40, Vector3.zero);
        Run("wait 1");
        Assert.True(GameObject.Find("GoldCoin(Clone)").activeSelf);
        Hero.magnetCoin = true;
        Run("wait 1");
        Assert.Null(GameObject.Find("GoldCoin(Clone)"));
        Assert.Equal(1, MissionManager._coin);
        Assert.Contains("CoinAdd: coin", Engine.Played);
        // Mission 9 counts arcade boxes, so one destroyed box reads 1/2 after the wait.
        Find<TargetObject>("ArcadeBox0").GetDamage(30, Vector3.zero);
        Run("wait 5");
        Assert.Equal(1, MissionManager.targetProgress);
        Assert.Equal("1/2", Progress);

        // In mission 3, the same kill and wait leave _coin at 1.
        Mission(3);
        Zombie(3, 0).GetDamage(40, Vector3.zero);
        Run("wait 1");
        Assert.Equal(1, MissionManager._coin);
    }

    [Fact]
    public void BoostsStepUseAndSpend()
    {
        // Item 2 is set twice, so items 0 and 1 each hold 1 and item 2 holds 2, all of them
        // equipped.
        foreach (int item in new[] { 0, 1, 2, 2 })
        {
            GameData.SetValueItem("item", item, 1);
            GameData.EquipItem("item", item, 1);
        }
        Mission(1);
        // Three next steps land on the health boost, item 2.
        Run("click NextBoost ChangeItem 1", "click NextBoost ChangeItem 1", "click NextBoost ChangeItem 1");
        Assert.Equal("Health", Find<Image>("BoostIcon").sprite.name);
        Hero.GetDamage(50, Vector3.zero);
        // Healing brings the hero back from 50 to the full 100 and spends one of the two health
        // boosts.
        Run("click BoostButton UseItem");
        Assert.Equal(100, Hero.healthController.CurrentHealth);
        Assert.Equal("1", Find<Text>("BoostCount").text);
        // Using item 1 sets magnetCoin. Spending its last unit clears both its stock and its equip
        // flag, and the selection then shows ammo.
        Run("click PreviousBoost ChangeItem -1", "click BoostButton UseItem");
        Assert.True(Hero.magnetCoin);
        Assert.Equal(0, GameData.GetItemStatus("item", 1) + GameData.GetEquipItemStatus("item", 1));
        Assert.Equal("Ammo", Find<Image>("BoostIcon").sprite.name);
        Weapons.currentWeapon.currentBullet = 5;
        // The ammo boost refills the current gun from 5 bullets to 60.
        Run("click BoostButton UseItem");
        Assert.Equal(60, Weapons.currentWeapon.currentBullet);
        // Two more presses use up what is left. With no boost remaining, the icon is disabled and
        // the count is blank.
        Run("click BoostButton UseItem", "click BoostButton UseItem");
        Assert.False(Find<Image>("BoostIcon").enabled);
        Assert.Equal("", Find<Text>("BoostCount").text);
        NoErrors();
    }

    [Fact]
    public void TargetsCountForTheirMissions()
    {
        Mission(5);
        // 30 damage destroys a gas tank, which counts as 1 of 2 in mission 5.
        Find<TargetObject>("GasTank0").GetDamage(30, Vector3.zero);
        Run("wait 0.1");
        Assert.False(Find("GasTank0").activeSelf);
        Assert.Equal("1/2", Progress);
        Mission(12);
        Find<TargetObject>("FuelTank0").GetDamage(30, Vector3.zero);
        Run("wait 0.1");
        Assert.Equal("1/5", Progress);
        // In mission 12, an arcade box drops a green coin at once, without a frame passing, but
        // does not add to the fuel tank progress.
        Find<TargetObject>("ArcadeBox0").GetDamage(30, Vector3.zero);
        Assert.Equal(new Vector3(22, 0, 0), At("GreenCoin(Clone)"));
        Assert.Equal(1, MissionManager.targetProgress);
        Mission(6);
        // The loop waits up to 300 frames for the boss to spawn. 300 damage kills it, completing
        // the mission's single target, and the helicopter appears.
        for (int i = 0; i < 300 && GameObject.Find("Boss(Clone)") == null; i++) Engine.Frame();
        Find<LittleZombieController>("Boss(Clone)").GetDamage(300, Vector3.zero);
        Run("wait 0.1");
        Assert.Equal("1/1", Progress);
        Assert.True(Find("Helicopter").activeSelf);
    }
}
