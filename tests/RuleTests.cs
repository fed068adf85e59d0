/*
 * Checks the rules beneath the scenes directly: GameData's PlayerPrefs keys and counters,
 * MissionManager's target counting and completion, and HealthController's clamping and events.
 */
using UnityEngine;
using Xunit;

// The rules the jobs rest on: saved items and wallet, mission progress, health.
public class RuleTests : GameTest
{
    [Fact]
    public void GameDataKeepsEachItemUnderItsOwnKeysAndCountsUpAndDown()
    {
        // BuyItem writes gun_2 without equipping the gun, and EquipItem writes equip_item_2
        // without marking the item owned. SetValueItem adds 1 when given 1 and subtracts 1 when
        // given 0, so 1 + 1 - 1 leaves value_item_1 at 1.
        GameData.BuyItem("gun", 2, 1);
        GameData.EquipItem("item", 2, 1);
        GameData.SetValueItem("item", 1, 1);
        GameData.SetValueItem("item", 1, 1);
        GameData.SetValueItem("item", 1, 0);
        Assert.Equal(new[] { 1, 0, 1, 0, 1 }, new[] { PlayerPrefs.GetInt("gun_2"), GameData.GetEquipItemStatus("gun", 2),
            PlayerPrefs.GetInt("equip_item_2"), GameData.GetItemStatus("item", 2), PlayerPrefs.GetInt("value_item_1") });
        // There is no floor, so subtracting from 0 gives -1.
        GameData.SetValueItem("item", 0, 0);
        Assert.Equal(-1, GameData.GetValueItemStatus("item", 0));
        // The wallet has no floor either: 30 - 50 gives -20.
        GameData.AddCoin(30);
        GameData.AddCoin(-50);
        GameData.AddCash(7);
        Assert.Equal(-20, GameData.GetCoin());
        Assert.Equal(7, GameData.GetCash());
    }

    [Fact]
    public void MissionProgressCountsOnlyItsOwnTargetUntilCompleted()
    {
        // Mission 5 counts gas boxes. A zombie raises only the kill count, the green box changes
        // nothing, and two gas boxes complete the mission and show the helicopter.
        Mission(5);
        MissionManager.ProcessTarget("ZOMBIES");
        MissionManager.ProcessTarget("GREEN_BOXS");
        MissionManager.ProcessTarget("GAS_BOXES");
        Assert.Equal(1, MissionManager._zombieKill);
        Assert.Equal(1, MissionManager.targetProgress);
        Assert.False(Find("Helicopter").activeSelf);
        MissionManager.ProcessTarget("GAS_BOXES");
        Assert.True(Find("Helicopter").activeSelf);
        // Once the mission is completed, no target changes any counter.
        MissionManager.missionData.completed = true;
        MissionManager.ProcessTarget("ZOMBIES");
        MissionManager.ProcessTarget("GAS_BOXES");
        Assert.Equal(1, MissionManager._zombieKill);
        Assert.Equal(2, MissionManager.targetProgress);

        // Loading mission 2 resets the kill count. 60 clock ticks give a progress of 60 without
        // completing it.
        MissionManager.LoadMissionProgress(2);
        for (int i = 0; i < 60; i++) MissionManager.ProcessTarget("CLOCK");
        Assert.Equal(0, MissionManager._zombieKill);
        Assert.Equal(60, MissionManager.targetProgress);
        Assert.False(MissionManager.missionData.completed);
    }

    [Fact]
    public void HealthIsClampedAndDeadStaysDeadWithEachEventOnce()
    {
        HealthController health = new GameObject("Body").AddComponent<HealthController>();
        // ResetHealth fills up to MaxHealth, 50. Writes above that clamp to 50, and writes made
        // while protected are ignored.
        health.MaxHealth = 50;
        health.ResetHealth();
        int damaged = 0, dead = 0;
        health.OnStateDamage += () => damaged++;
        health.OnStateDead += () => dead++;
        health.CurrentHealth = 80;
        Assert.Equal(50, health.CurrentHealth);
        health.isProtected = true;
        health.CurrentHealth = 10;
        Assert.Equal(50, health.CurrentHealth);
        health.isProtected = false;
        // Writing 30 and then -5, clamped to 0, gives one damage event and one death. Exactly one
        // death overall means the later 40 did not bring the body back to die again. ResetHealth
        // then refills it to 50.
        health.CurrentHealth = 30;
        health.CurrentHealth = -5;
        health.CurrentHealth = 40;
        health.CurrentHealth = -1;
        Assert.Equal(0, health.CurrentHealth);
        Assert.Equal(new[] { 2, 1 }, new[] { damaged, dead });
        health.ResetHealth();
        Assert.Equal(50, health.CurrentHealth);
    }
}
