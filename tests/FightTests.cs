/*
 * Runs scene tests of the fight: an enemy walks in and trades blows with the player, damage is
 * checked against defence, an enemy in range loses hp to a per-second attack, death allows one
 * revival by ad and then a return that ends the run, and a boss kill clears a stage. Enemy clones
 * the enemy prefab at a chosen x and holds it still, and Quiet stops spawning and deletes enemies,
 * so a test decides which enemies exist. Each test advances frames through Run and checks values
 * read from Player, Data and the sound sources.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class FightTests : SceneTest
{
    static EnemyController Enemy(float x)
    {
        EnemyController enemy = Object.Instantiate(GameController.inst.enemy);
        enemy.transform.position = new Vector3(x, 0);
        enemy.speed = 0;
        return enemy;
    }

    static void Quiet()
    {
        GameController.inst.StopSpawn();
        RegenButton.inst.EnemyDelete();
    }

    [Fact]
    public void EnemyComesInAndTheyFight()
    {
        EnemyController enemy = Object.FindObjectOfType<EnemyController>();
        Run("wait 1");
        Assert.Equal(50, Player.currentHP);

        Run("wait 2");
        Assert.True(enemy.transform.position.x < 0.5f);
        Assert.True(enemy.hp < 30);
        Assert.Equal("PAttack01", SoundController.inst.PAttack.lastOneShot.name);
        Assert.Equal(45, Player.currentHP);
        Assert.Equal("EAttack01", SoundController.inst.EAttack.lastOneShot.name);
        Assert.Contains("HP: 체력 45 / 50 (+0)", Run("show"));

        Run("wait 3");
        Assert.True(enemy == null);
        Assert.Equal(1, Data.challengeKillCount);
    }

    [Fact]
    public void HitTakesDamageAboveDefenceElseOne()
    {
        // Starting from 50 HP, a hit of 10 takes 7, so the defence in play is 3; a hit of 3 is not
        // above it and takes 1, and a hit of 100 stops at 0.
        Player.Hit(10);
        Assert.Equal(43, Player.currentHP);
        Player.Hit(3);
        Assert.Equal(42, Player.currentHP);
        Player.Hit(100);
        Assert.Equal(0, Player.currentHP);
        Assert.True(Active("DeadScreen"));
    }

    [Fact]
    public void FriendHitsEnemiesInTheLeftOfTheView()
    {
        Quiet();
        EnemyController near = Enemy(1.5f), far = Enemy(2.5f);
        Run("wait 1");
        Assert.Equal(30, near.hp);

        // With these rates set, one more second takes 5 from the near enemy at x 1.5 and nothing
        // from the far one at x 2.5, which lies outside the reach of the attack.
        Data.totalAttackPerSecond = 4;
        Data.addAttackPerSecond = 1;
        Run("wait 1");
        Assert.Equal(25, near.hp);
        Assert.Equal(30, far.hp);

        // Once the player is marked dead, the near enemy loses no more hp over the next two
        // seconds.
        Player.playerDead.DeadSign();
        Run("wait 2");
        Assert.Equal(25, near.hp);
    }

    [Fact]
    public void DeathRevivesOnceByAdThenReturnsToPractice()
    {
        Player.Hit(1000);
        Assert.True(Active("DeadScreen"));
        Assert.True(Active("Dead0"));
        Assert.Equal(0.3f, Time.timeScale);
        Assert.Equal("Dead", SoundController.inst.Effect.lastOneShot.name);

        Run("tap ADButton");
        Assert.False(Active("DeadScreen"));
        Assert.Equal(Player.finalMaxHp, Player.currentHP);
        Assert.Equal(1, Data.challengeAD);
        Assert.Equal(1f, Time.timeScale);

        EnemyController enemy = Object.FindObjectOfType<EnemyController>();
        Player.Hit(1000);
        Assert.False(Active("ADButton"));
        Run("tap Return");
        Assert.False(Active("DeadScreen"));
        Assert.True(Active("Boss"));
        Assert.True(enemy == null);

        Player.Hit(1000);
        Assert.True(Active("ADButton"));
    }

    [Fact]
    public void BossButtonResumesTheRunAndABossKillClearsAStage()
    {
        Player.Hit(1000);
        // A defence of 1000 keeps the player alive through 13 seconds of practice, so enemies
        // spawn but no boss does until Boss is tapped.
        Player.finalDef = 1000;
        Run("tap Return", "wait 13");
        Assert.NotEmpty(Object.FindObjectsOfType<EnemyController>());
        Assert.Empty(Object.FindObjectsOfType<EnemyBossController>());

        Run("tap Boss");
        Assert.False(Active("Boss"));
        Run("wait 12.5");
        EnemyBossController boss = Object.FindObjectOfType<EnemyBossController>();
        Assert.NotNull(boss);

        boss.Hit(1000);
        Assert.Equal(1, Data.challengeBossKillCount);
        Assert.Equal(1, Data.highStage);
        Assert.Equal(1, PlayGamesPlatform.Instance.scores["YOUR_STAGE_LEADERBOARD_ID"]);
    }
}
