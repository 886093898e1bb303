/*
 * Drives the scene through command strings to check the progression loop: tapping the monster for
 * gold, buying levels, evolving, regenerating for souls, buying artifacts and claiming challenges.
 * Each test sets DataController or PlayerController fields directly to reach a starting state,
 * runs taps and waits through Run, then asserts on those fields, on UI text found by object name,
 * on sounds and on the PlayerPrefs file. Rebuilding the scene from the same file checks that
 * progress survives a reload.
 */
using System.IO;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ProgressTests : SceneTest
{
    [Fact]
    public void StartLoadsSavedProgress()
    {
        // Five taps pay exactly the 5-gold cost of the first level, so the level-up leaves gold at
        // 0 and the click count at 5.
        Run("touch 232 640", "tap Monster", "tap Monster", "tap Monster", "tap Monster", "tap Monster", "tap LevelUp");
        Data.soul = 400;
        // Artifact3 costs 300 souls, leaving 100 of the 400.
        Run("tap ArtifactMenu", "tap Artifact3");

        // Rebuilding from the same prefs file means every assertion below reads restored values,
        // not the ones just set in memory.
        GameScene.Build(prefs);

        Assert.Equal(2, Player.level);
        Assert.Equal(0, Data.gold);
        Assert.Equal(100, Data.soul);
        Assert.Equal(5, Data.challengeClickCount);
        Assert.True(Object.FindObjectsOfType<ArtifactButton>(true)[3].isPurchased);
        Assert.True(SoundController.inst.BGM.isPlaying);
        Assert.True(PlayGamesPlatform.Instance.authenticated);
        Assert.NotEmpty(Object.FindObjectsOfType<EnemyController>());
        string shown = Run("show");
        Assert.Contains("MonsterName: Slime Lv.2", shown);
        Assert.Contains("NextLevel: Slime Lv.2 → Lv.3", shown);
    }

    [Fact]
    public void TapEarnsGoldAndPopsAPooledCoin()
    {
        // With the buff at 2, one tap is expected to give 3 gold; three such taps give the 9
        // checked at the end.
        Data.BuffGoldPerClick = 2;
        Run("touch 232 640", "tap Monster");

        Assert.Equal(3, Data.gold);
        Assert.Equal(1, Data.challengeClickCount);
        Assert.StartsWith("ClickCoin0", SoundController.inst.Effect.lastOneShot.name);
        GameObject coin = GameObject.Find("Coin(Clone)");
        Assert.Equal(-1, coin.transform.position.x, 3);
        // After 2.1 seconds the coin is deactivated, and the next tap reactivates that same object
        // instead of creating a second Coin.
        Run("wait 2.1");
        Assert.False(coin.activeSelf);
        Run("tap Monster");
        Assert.True(coin.activeSelf);
        Assert.Single(Object.FindObjectsOfType<Coin>(true));

        // A tap beside the monster still earns gold, but pops no coin.
        Run("wait 2.1", "touch 700 1200", "tap Monster");
        Assert.Equal(9, Data.gold);
        Assert.False(coin.activeSelf);
    }

    [Fact]
    public void LevelUpNeedsGoldAndSaves()
    {
        // 4 gold is one short of the level-1 cost of 5, so neither level nor gold changes.
        Data.gold = 4;
        Run("tap LevelUp");
        Assert.Equal(1, Player.level);
        Assert.Equal(4, Data.gold);

        Data.gold = 5;
        // Current HP is lowered first, so the equality below shows that the level-up refills HP to
        // the final maximum.
        Player.currentHP = 10;
        Run("tap LevelUp");
        Assert.Equal(2, Player.level);
        Assert.Equal(0, Data.gold);
        // At level 2, max HP is 50 × 1.052² + 2 ≈ 57.335, shown as 57.3, and the next cost is 5 ×
        // 1.091² + 3 ≈ 8.95, shown as 9.
        Assert.Equal(50 * System.Math.Pow(1.052, 2) + 2, Player.maxHP, 3);
        Assert.Equal(Player.finalMaxHp, Player.currentHP);
        Assert.Equal(5 * System.Math.Pow(1.091, 2) + 3, Player.currentCost, 3);
        Assert.Equal("LevelUp", SoundController.inst.Effect.lastOneShot.name);
        string shown = Run("show");
        Assert.Contains("Attack: 공격력 7 (+0)", shown);
        Assert.Contains("LevelUpCost: 비용 9 골드", shown);
        Assert.Contains("HPBar: 57.3", shown);
        // Prefs are stored as key, tab and value on one line.
        Assert.Contains("Player.level\t2", File.ReadAllText(prefs));
    }

    [Fact]
    public void EvolutionShowsTheNewFormSlowedUntilClosed()
    {
        // Level 49 plus one level-up reaches 50, which opens the evolution panel and slows time to
        // 0.3 until the panel is closed.
        Player.level = 49;
        Data.gold = 1e9;
        Run("tap LevelUp");

        Assert.True(Active("EvolutionPanel"));
        Assert.Equal("해골병사", Text("EvolutionName"));
        Assert.True(Active("Evolve0"));
        Assert.Equal(0.3f, Time.timeScale);
        Assert.True(Active("Hero1"));
        Assert.False(Active("Hero0"));

        Run("tap EvolutionPanelClose");
        Assert.False(Active("EvolutionPanel"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void RegenPaysSoulsAndRestartsAtLevelOne()
    {
        Data.gold = 100;
        Run("tap LevelUp", "tap LevelUp", "tap RegenMenu");
        // The shown regen reward follows the level: +3 souls at level 3, then +1 after the reset
        // to level 1.
        Assert.Equal("재생 +3 영혼", Text("RegenSoul"));

        Run("tap Regen");

        Assert.Equal(3, Data.soul);
        Assert.Equal(1, Player.level);
        Assert.Equal(Player.startAt, Player.at);
        Assert.Equal(1, Data.challengeRegen);
        Assert.Equal("재생 +1 영혼", Text("RegenSoul"));
        Assert.Single(Object.FindObjectsOfType<SpriteRenderer>());
        Assert.Contains("MonsterName: Slime Lv.1", Run("show"));
    }

    [Fact]
    public void ArtifactNeedsSoulsAndRaisesItsBonus()
    {
        Run("tap ArtifactMenu");
        // 299 souls is one under the 300-soul price, so nothing is bought.
        Data.soul = 299;
        Run("tap Artifact0");
        Assert.Equal("미구매", Text("Artifact0Purchased"));
        Assert.Equal(299, Data.soul);

        Data.soul = 300;
        Run("tap Artifact0");
        Assert.Equal(0, Data.soul);
        Assert.Equal("구매 완료", Text("Artifact0Purchased"));
        Assert.Equal("황금손 Lv.2", Text("Artifact0Name"));
        Assert.Equal("비용 531 영혼", Text("Artifact0Cost"));
        Assert.Equal(0.6, Data.addGoldPerClick, 3);
        Assert.Contains("Artifact0.isPurchased\tTrue", File.ReadAllText(prefs));
    }

    [Fact]
    public void EachArtifactAppliesTheBonusOfItsId()
    {
        // Per-second totals of 10 make the 60% bonuses come out as 6, and 1e6 souls cover all
        // seven purchases.
        Player.level = 10;
        Data.totalGoldPerSecond = Data.totalAttackPerSecond = 10;
        Data.soul = 1e6;
        Run("tap ArtifactMenu");
        for (int id = 0; id < 7; id++) Run("tap Artifact" + id);

        Assert.Equal(0.6, Data.addGoldPerClick, 3);
        Assert.Equal(6, Data.addGoldPerSecond, 3);
        Assert.Equal(6, Data.addAttackPerSecond, 3);
        Assert.Equal(3, Data.addSoul, 3);
        Assert.Equal(Player.at * 1.6, Data.finalAt, 3);
        Assert.Equal(Player.def * 1.6, Data.finalDef, 3);
        Assert.Equal(Player.maxHP * 1.6, Data.finalMaxHp, 3);

        // The per-second bonus of id 1 reaches gold each second.
        double gold = Data.gold;
        Run("wait 1");
        // One second adds the base 10 plus the bonus 6.
        Assert.Equal(gold + 16, Data.gold, 3);
    }

    [Fact]
    public void FullChallengePaysAndRestarts()
    {
        // A regen count of 2 meets Challenge6's goal, so it shows a 30-soul reward and the menu
        // icon turns to Check; Challenge7 at 1 of 5 pays nothing when tapped.
        Data.challengeRegen = 2;
        Data.challengeAD = 1;
        Run("tap ChallengeMenu", "wait 1");
        Assert.Equal("2 / 2", Text("Challenge6Count"));
        Assert.Equal("보상\n+30 영혼", Text("Challenge6Award"));
        Assert.Equal("Check", GameObject.Find("ChallengeMenu").GetComponent<UnityEngine.UI.Image>().sprite.name);

        Run("tap Challenge7");
        Assert.Equal(0, Data.soul);
        Assert.Equal("1 / 5", Text("Challenge7Count"));

        Run("tap Challenge6", "wait 1");
        Assert.Equal(30, Data.soul);
        // Claiming resets the regen count, so the challenge restarts at 0 / 2 and the menu icon
        // goes back to NotCheck.
        Assert.Equal(0, Data.challengeRegen);
        Assert.Equal("0 / 2", Text("Challenge6Count"));
        Assert.Equal("NotCheck", GameObject.Find("ChallengeMenu").GetComponent<UnityEngine.UI.Image>().sprite.name);
    }
}
