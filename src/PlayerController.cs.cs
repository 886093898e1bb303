using System;
using UnityEngine;

/// <summary>
/// Singleton holding the monster's stats. Base stats grow by a power of level. The final values add
/// DataController bonuses on top.
/// </summary>
public class PlayerController : MonoBehaviour
{

    public static PlayerController inst;
    PlayerCharacter character;
    public PlayerDead playerDead;//유니티에서 등록함
    ArtifactButton[] artifactButtons;

    //== Player's Status ==//
    public int level;
    public double startMaxHP = 50;
    public double startAt = 5;
    public double startDef = 3;
    public double startCurrentCost = 5;
    public double currentHP;
    public double maxHP;
    public double at;
    public double def;
    public double finalMaxHp;
    public double finalAt;
    public double finalDef;
    public double currentCost;
    //== Evolution Setting ==//
    public float levelUpHPPow = 1.052f;
    public float levelUpATPow = 1.051f;
    public float levelUpDEFPow = 1.049f;
    public float levelUpCostPow = 1.091f;
    [HideInInspector]
    public string monsterName;


    public void Awake()
    {
        if (inst == null)
        {
            inst = this;
        }
        else if (inst != this)
        {
            Destroy(gameObject);
        }
        // Both lookups run once, so these objects must already be in the scene at Awake.
        artifactButtons = FindObjectsOfType<ArtifactButton>();
        character = FindObjectOfType<PlayerCharacter>();
    }

    void Start()
    {
        // Loading must come before the UI and character calls below, which read level and stats.
        DataController.Inst.LoadPlayer(this);//여기서 데이터 불러옴.
        UpdateMainUI(); // UI초기화(코딩으로 초기화 하면 부하가 심할것 같아서 한번만 바로해줍니다.)
        UpdateLevelUpUI();
        PlayerCharacterChange.inst.StartCharacter(level);
    }

    public void Reset()
    {
        // Souls are paid from the level before it drops to 1. Level 40 with addSoul 5 pays 45.
        DataController.Inst.soul += level + DataController.Inst.addSoul; // 기본 영혼 (레벨) 지급, 만약 기본영혼실행 콜이 ChallengeUIController -> Update에 있을 시 Reset 클릭과 동시에 UpdateUI 갱신.
        level = 1;
        monsterName = "Slime";
        maxHP = startMaxHP;
        at = startAt;
        def = startDef;
        currentCost = startCurrentCost;
        // CheckArtifact runs before the final stats because they add addAt, addDef and addMaxHp.
        DataController.Inst.CheckArtifact(); //아티펙트 확인해서 무슨 아티펙트 갖고있는지 확인
        finalAt = at + DataController.Inst.addAt;
        finalDef = def + DataController.Inst.addDef;
        finalMaxHp = maxHP + DataController.Inst.addMaxHp + DataController.Inst.buffMaxHp;
        currentHP = finalMaxHp; // Start에 불러온후 마지막엔 다시 helth 채워줌.
        PlayerCharacterChange.inst.StartCharacter(level);
        WakeUP(); //다음 게임진행을위해 초기화후 다시 진행
        PlayerHPBar.inst.UpdateHPBarUI();//체력바 갱신
        UpdateMainUI();
        UpdateLevelUpUI();
        DataController.Inst.SavePlayer(this);//초기화된 정보 저장
    }

    /*게임 초반 스텟 결정부 111111111111111111111111111*/

    /***이밴트 Start, LevelUpButton호출때 사용***
    *몬스터,레벨 을 기반으로 UI Update 시키는 함수

    *UpdateLevelupUI(미리보기UI): 레벨업 했을때 미리 다음단계 스탯 보여줌,비용보여줌,Sprite는 Base Sprite 보여줌 
    *UpdateMainUI(메인UI):레벨업 했을때 바뀐게 보이도록 UI 갱신,
    ***/

    public void LevelUpButton()
    {
        // If gold is short, nothing changes.
        if (DataController.Inst.gold >= currentCost)
        {
            DataController.Inst.gold -= currentCost; //골드에 currentCost 를 뺌
            level++; //레벨 업
                     //Event Sound - LevelUpEvent SFX
            SoundController.inst.EffectSound(eSoundEffect.LevelUp);
            if (level > DataController.Inst.highLevel)
            {
                DataController.Inst.highLevel = level;
            }
            // At level 10, maxHP = 50 × 1.052^10 + 2 ≈ 85, and cost = 5 × 1.091^10 + 3 ≈ 14.9.
            maxHP = startMaxHP * Math.Pow(levelUpHPPow, level) + 2;//maxHP에 스탯증가 수치를 곱하고 더함
            at = startAt * Math.Pow(levelUpATPow, level) + 1;//at에 공격증가 수치를 곱하고 더함
            def = startDef * Math.Pow(levelUpDEFPow, level) + 1;//def에 방어증가 수치를 곱하고 더함
            currentCost = startCurrentCost * Math.Pow(levelUpCostPow, level) + 3;//currentCost에 다음업그레이드 비용 증가 수치를 곱하고 더함
            DataController.Inst.CheckArtifact(); //아티펙트 확인해서 무슨 아티펙트 갖고있는지 확인
            finalAt = at + DataController.Inst.addAt;
            finalDef = def + DataController.Inst.addDef;
            // While the HP buff runs, it equals half of base plus artifact max HP and is
            // recomputed as maxHP grows.
            if (DataController.Inst.buffHPTimer > 0)
            {
                DataController.Inst.buffMaxHp = (maxHP + DataController.Inst.addMaxHp) / 2;
            }
            finalMaxHp = maxHP + DataController.Inst.addMaxHp + DataController.Inst.buffMaxHp;
            // Every level up is a full heal.
            currentHP = finalMaxHp; // 업글할때마다 채워줘야함. 맥스 체력의 변동 발생.
            // This is the same sum Reset pays: level + addSoul.
            DataController.Inst.getSoulCount = level + DataController.Inst.addSoul; // 다음 리셋시 지급 하게 될 영혼을 예상 해서 지급함. (기본영혼실행 콜이 ChallengeUIController -> Update에 있으면 쓸모 없음)
            UpdateMainUI(); // MainUI 레벨업한 내용 적용
            UpdateLevelUpUI(); // 다음 레벨 미리 보여주고, 몬스터 진화 확인.
            //Evolution Effect Play
            EvolutionEffect.inst.EvolveEff(level);
            // The game is saved after every successful purchase.
            DataController.Inst.SavePlayer(this); //레벨업 하면 게임 저장
        }

    }
    public void UpdateMainUI()
    {
        MainDisplayUIController.inst.SetAll(monsterName, level, at, DataController.Inst.addAt, def, DataController.Inst.addDef, currentHP, maxHP, DataController.Inst.addMaxHp);
    }
    public void UpdateLevelUpUI()
    {
        //몇레벨 되는지 미리보기하는 부분
        double PreviewMaxHP = startMaxHP * Math.Pow(levelUpHPPow, level + 1) + 2;
        // The preview uses exponent level + 1. currentCost already holds the next price, so it is
        // shown as is.
        double PreviewAT = startAt * Math.Pow(levelUpATPow, level + 1) + 1;
        double PreviewDef = startDef * Math.Pow(levelUpDEFPow, level + 1) + 1;
        PlayerLevelupUIController.inst.UpdateLevelUpUI(monsterName, level, at, def, maxHP, PreviewAT, PreviewDef, PreviewMaxHP, currentCost);
        PlayerCharacterChange.inst.UpdateCharacter(level);
        RegenButton.inst.UpdateUI(); // 레벨업시 예상 보상 갱신 하게끔 함.

    }


    /// <summary>
    /// If damage exceeds finalDef, HP drops by the difference, otherwise by 1. With def 8, a hit of
    /// 12 takes 4 and a hit of 5 takes 1. HP is clamped to 0 and death is signalled.
    /// </summary>
    public void Hit(double damage) { //몬스터에게 받는 데미지 계산
        if (finalDef < damage) //Damage 계산식, 방어력 만큼의 타격을 주게함, 하지만 데미지 방어력보다 낮은 경우 1씩 빠지게 함.
        {

            currentHP = currentHP + (finalDef - damage); //damage 뺴던 부분(마이너스) 을 방어력(플러스) 만큼 빼지말고 방어력 만큼 더해줌.

            UpdateMainUI();
            if (currentHP <= 0) //current HP 값을 MainUI에서도 호출가능하게 전역변수에 저장함
            {
                character.state = PlayerCharacter.PlayerState.Dead; //플레이어 캐릭터 상태 초기화 : 죽기 before Respawn
                currentHP = 0;
                playerDead.DeadSign();
            }
        }
        else
        {
            currentHP = currentHP - 1;
            UpdateMainUI();
            if (currentHP <= 0) //current HP 값을 MainUI에서도 호출가능하게 전역변수에 저장함
            {
                character.state = PlayerCharacter.PlayerState.Dead; //플레이어 캐릭터 상태 초기화 : 죽기 before Respawn
                currentHP = 0;
                playerDead.DeadSign();
            }
        }
    }

    /****이벤트 RegenButton 호출때 사용****
	*재생성시 사용할 Hp회복, 캐릭터 보여줌, EnemyState Idle 초기화, status Ui 갱신, LevelUpUI 갱신
	***/
    public void WakeUP() //Regenbutton 함수에서 쓰이는중
    {
        character.DeadFalse();
        character.state = PlayerCharacter.PlayerState.Idle; //Waekup, 작동은 Dead로만 되는것 같긴한데, 죽은 캐릭터도 범위에 그려질수 있으니깜 혹시 몰라서 함.
        // Refill to the same sum as finalMaxHp, computed here from its parts.
        currentHP = maxHP + DataController.Inst.addMaxHp + DataController.Inst.buffMaxHp;



        // Restores timeScale from the speed toggle, the same rule Setting uses on close.
        if (SpeedButton.inst.check)
        {
            DataController.Inst.TimeControl();
        }
        else
        {
            Time.timeScale = 1f;
        }


        UpdateMainUI();
        UpdateLevelUpUI();

    }
}
