/*
 * Keeps the game's currencies, bonuses, records and challenge counters as public fields, and
 * copies them, a player's stats and each artifact's state to and from PlayerPrefs as
 * invariant-culture strings. Inst finds the scene's DataController, or makes one, and loads the
 * saved "Data." values into it at that moment. LoadPlayer and LoadArtifactButton first reset their
 * target to its start values, then overwrite only the fields that have saved keys. The save
 * methods write the target and this object, then call PlayerPrefs.Save.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Holds the game's values and keeps them, the player and the artifacts in PlayerPrefs. Found or
/// made on first use, and loads its saved values then.
/// </summary>
public class DataController : MonoBehaviour
{
    private static DataController inst;

    public static DataController Inst
    {
        get
        {
            // Unity's == treats a destroyed instance as null, so after destruction the next access
            // looks up again and reloads.
            if (inst == null)
            {
                inst = FindObjectOfType<DataController>();
                if (inst == null)
                {
                    inst = new GameObject("DataController").AddComponent<DataController>();
                }
                // Loading overwrites field initializers such as goldPerClick = 1 whenever a saved
                // key exists.
                Load(inst, "Data.", ValueNames());
            }
            return inst;
        }
    }

    //== 재화 ==//
    public double gold;
    public double soul;
    public double goldPerClick = 1;
    public double addGoldPerClick;
    public double BuffGoldPerClick;
    public double totalGoldPerSecond;
    public double addGoldPerSecond;
    public double totalAttackPerSecond;
    public double addAttackPerSecond;
    public double addSoul;
    public double getSoulCount;
    //== 아티펙트 보너스 ==//
    public double addAt;
    public double finalAt;
    public double addDef;
    public double finalDef;
    public double addMaxHp;
    public double finalMaxHp;
    //== 버프 ==//
    public float buffHPTimer;
    public double buffMaxHp;
    //== 기록 ==//
    public int highLevel;
    public int highStage;
    //== 도전과제 (ChallengeButton id 순서) ==//
    public int challengeKillCount;
    public int challengeBossKillCount;
    public int challengeClickCount;
    public int challengeUpgradeCount;
    public int challengeRunningTime;
    public int challengeChest;
    public int challengeRegen;
    public int challengeAD;

    private const float speedUpRate = 2f;
    private int playSeconds;

    void Start()
    {
        StartCoroutine(EverySecond());
    }

    // 1초마다: 초당 골드, 실행 시간(분), 도전과제 아이콘
    IEnumerator EverySecond()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            // WaitForSeconds follows Time.timeScale, so at TimeControl's rate of 2 these
            // one-second ticks come twice as often in real time.
            gold += totalGoldPerSecond + addGoldPerSecond;
            // challengeRunningTime rises at ticks 60, 120, 180 and so on. playSeconds is private
            // and never saved, so a partial minute restarts from zero on each run.
            if (++playSeconds % 60 == 0)
            {
                challengeRunningTime++;
            }
            ChallengeMainButton.inst.UpdateUI();
        }
    }

    // 배속
    public void TimeControl()
    {
        Time.timeScale = speedUpRate;
    }

    // 아티펙트 보너스 다시 계산
    public void CheckArtifact()
    {
        foreach (ArtifactButton artifactButton in FindObjectsOfType<ArtifactButton>(true))
        {
            artifactButton.ArtifactIsPurchased();
        }
    }

    // 새 게임은 1레벨, 시작 스탯, 체력 가득
    public void LoadPlayer(PlayerController player)
    {
        player.level = 1;
        player.monsterName = "Slime";
        // The start values fill the base, final and current stats alike, so a new game starts with
        // full HP until saved keys override it.
        player.maxHP = player.finalMaxHp = player.currentHP = player.startMaxHP;
        player.at = player.finalAt = player.startAt;
        player.def = player.finalDef = player.startDef;
        player.currentCost = player.startCurrentCost;
        Load(player, "Player.", PlayerNames);
    }

    public void SavePlayer(PlayerController player)
    {
        Save(player, "Player.", PlayerNames);
        Save(this, "Data.", ValueNames());
        PlayerPrefs.Save();
        SocialPlatformManager.inst.ReportLevel(highLevel);
    }

    public void LoadArtifactButton(ArtifactButton artifactButton)
    {
        artifactButton.level = artifactButton.startLevel;
        artifactButton.currentCost = artifactButton.startCurrentCost;
        artifactButton.ability = artifactButton.startAbility;
        // Keys take the form "Artifact" + id + "." + field, such as Artifact3.level, so two
        // artifacts sharing an id would share saves.
        Load(artifactButton, "Artifact" + artifactButton.id + ".", ArtifactNames);
    }

    public void SaveArtifactButton(ArtifactButton artifactButton)
    {
        Save(artifactButton, "Artifact" + artifactButton.id + ".", ArtifactNames);
        Save(this, "Data.", ValueNames());
        PlayerPrefs.Save();
    }

    private static readonly string[] PlayerNames = { "level", "monsterName", "maxHP", "at", "def", "finalMaxHp", "finalAt", "finalDef", "currentHP", "currentCost" };
    private static readonly string[] ArtifactNames = { "level", "currentCost", "ability", "isPurchased" };

    private static string[] ValueNames()
    {
        // Only public instance fields declared on DataController itself are saved. Adding a public
        // field adds a key Data.<name>; playSeconds and the constant are left out.
        return Array.ConvertAll(typeof(DataController).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly), field => field.Name);
    }

    // 필드 값을 문자열로 저장 (double은 PlayerPrefs에 없음)
    private static void Save(object target, string prefix, string[] names)
    {
        foreach (string name in names)
        {
            // The invariant culture writes 1.5 as "1.5" in every locale and booleans as "True" or
            // "False", which Load's ChangeType reads back.
            PlayerPrefs.SetString(prefix + name, Convert.ToString(target.GetType().GetField(name).GetValue(target), CultureInfo.InvariantCulture));
        }
    }

    // 저장된 값이 없으면 지금 값을 그대로 둠
    private static void Load(object target, string prefix, string[] names)
    {
        foreach (string name in names)
        {
            // GetField finds only public fields, so every listed name must be a public field of
            // the target's type.
            FieldInfo field = target.GetType().GetField(name);
            if (PlayerPrefs.HasKey(prefix + name))
            {
                // The string is converted to the field's type, so "12.5" becomes a double and "3"
                // an int. A string that doesn't parse throws FormatException.
                field.SetValue(target, Convert.ChangeType(PlayerPrefs.GetString(prefix + name), field.FieldType, CultureInfo.InvariantCulture));
            }
        }
    }
}
