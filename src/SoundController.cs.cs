using UnityEngine;

/// <summary>
/// Singleton owning the five AudioSources whose volumes Setting writes.
/// </summary>
public class SoundController : MonoBehaviour
{

    //인스펙터 창에 표시되도록 작업
    [SerializeField]
    AudioClip[] BGMList;
    [SerializeField]
    AudioClip[] EffectList;
    [SerializeField]
    AudioClip[] PAttackList;
    [SerializeField]
    AudioClip[] EAttackList;
    [SerializeField]
    AudioClip[] EBAttackList;
    public AudioSource BGM;
    public AudioSource Effect;
    public AudioSource PAttack;
    public AudioSource EAttack;
    public AudioSource EBAttack;

    public static SoundController inst;


    void Awake()
    {

        if (inst == null)
        {
            inst = this;
        }
        else if (inst != this)
        {
            Destroy(gameObject);
        }
    }



    void Start()
    {
        /*씬에서 Resource에 들어 온 음악 파일 받아 옴.*/
        BGMList = Resources.LoadAll<AudioClip>("Sound/BGM");
        EffectList = Resources.LoadAll<AudioClip>("Sound/Effect/Effect");
        PAttackList = Resources.LoadAll<AudioClip>("Sound/Effect/PAttack");
        EAttackList = Resources.LoadAll<AudioClip>("Sound/Effect/EAttack");
        EBAttackList = Resources.LoadAll<AudioClip>("Sound/Effect/EBAttack");


        /*오브젝트에 있는 음원 처리 시작*/
        BGMStart();
        /*오브젝트에 있는 음원 처리 끝*/
    }

    /*음원 처리서 시작*/
    ///<summary>
    /// 배경 음악의 리스트 크기에서 접근 하며 Play 해줌.
    /// </summary>
    public void BGMStart()
    {
        // Picks a random track. BGMList needs at least one clip for this index to be valid.
        BGM.clip = BGMList[UnityEngine.Random.Range(0, BGMList.Length)];
        BGM.Play();
    }

    /// <summary>
    /// 몬스터의 공격음
    /// </summary>
    public void EnemyAttackSound(int id)
    {
        // id must be a valid index into EAttackList. EnemyBossAttackSound below has the same rule
        // for EBAttackList.
        EAttack.PlayOneShot(EAttackList[id]);
    }

    /// <summary>
    /// 몬스터 보스의 공격음 함수
    /// </summary>
    public void EnemyBossAttackSound(int id)
    {
        EBAttack.PlayOneShot(EBAttackList[id]);
    }

    /// <summary>
    /// 이펙트 사운드 출력시 사용하는 함수
    /// </summary>
    public void EffectSound(eSoundEffect EffectID)
    {
        Effect.PlayOneShot(EffectList[(int)EffectID]);
    }

    /// <summary>
    /// 현재 몬스터의 레벨별 공격음 이펙트를 출력하는 함수
    /// </summary>
    public void PlayAttackSound()
    {
        // Level picks the clip. Below 50 uses index 0, each band moves one up, and 2000 and above
        // uses index 8, so PAttackList needs nine clips. PlayerAttack calls this on every enemy
        // hit.
        int currentPlayerLevel = PlayerController.inst.level;
        if (currentPlayerLevel < 50)
        {
            PAttack.PlayOneShot(PAttackList[0]); // Slime
        }
        else if (currentPlayerLevel < 100)
        {
            PAttack.PlayOneShot(PAttackList[1]); // Hermit
        }
        else if (currentPlayerLevel < 150)
        {
            PAttack.PlayOneShot(PAttackList[2]); // Turtle
        }
        else if (currentPlayerLevel < 300)
        {
            PAttack.PlayOneShot(PAttackList[3]); // Kobold
        }
        else if (currentPlayerLevel < 600)
        {
            PAttack.PlayOneShot(PAttackList[4]); // Beholder
        }
        else if (currentPlayerLevel < 1000)
        {
            PAttack.PlayOneShot(PAttackList[5]); // Goblin
        }
        else if (currentPlayerLevel < 1500)
        {
            PAttack.PlayOneShot(PAttackList[6]); // Skeleton
        }
        else if (currentPlayerLevel < 2000)
        {
            PAttack.PlayOneShot(PAttackList[7]); // Ogre
        }
        else if (currentPlayerLevel >= 2000)
        {
            PAttack.PlayOneShot(PAttackList[8]); // Golem
        }


    }
}
