using System.Collections;
using UnityEngine;

/// <summary>
/// Plays animations from state in a loop. OnCollisionStay2D rewrites state every physics step while
/// an enemy is touching.
/// </summary>
public class PlayerCharacter : MonoBehaviour
{

    [HideInInspector]
    public PlayerState state;
    Animator anim;
    Coroutine characterCoroutine;
    public enum PlayerState
    {
        Idle, Attack, Dead
    }
    void Awake()
    {
        anim = GetComponent<Animator>();
    }
    void Start()
    {
        state = PlayerState.Idle;
    }
    void OnEnable()
    {
        // The loop restarts on each enable. OnDisable stops it.
        characterCoroutine = StartCoroutine(State());
    }
    void OnDisable()
    {
        StopCoroutine(characterCoroutine);
    }
    IEnumerator State()
    {
        while (true)
        {

            // Each pass waits 0.25 to 0.5 seconds, so state changes are picked up at that rate.
            switch (state)
            {
                //0.5f 시간은 달릴때 공격, 죽었을때 애니메이션 이펙트 들을 주기 위해 주는 딜레이 이지만 시간이 늘어나면 피격 판정이 늦어서 불합리하 다고 생각됌.
                //그래서 임시 해결법으로 달릴때 공격, 죽었을때 surperDeflate는 나오는데 hit 판정이 나중에 뜨는 이슈가 생겨서 
                //달릴때와 죽었을때를 다르게 해줌.
                //1차 수정 0.5f -> 0.25f 단위로 조절함.
                case PlayerState.Idle: //0.5
                    yield return new WaitForSeconds(0.25f);
                    anim.SetBool(AnimationHashList.deadAnimationHash, false);
                    yield return new WaitForSeconds(0.25f);
                    break;
                // Attack fires once and then drops back to Idle. Continued contact sets Attack
                // again on the next physics step.
                case PlayerState.Attack:
                    anim.SetTrigger(AnimationHashList.triggerAttack);
                    yield return new WaitForSeconds(0.25f);
                    DeadFalse();
                    break;

                case PlayerState.Dead:
                    yield return new WaitForSeconds(0.25f);
                    anim.SetBool(AnimationHashList.deadAnimationHash, true);
                    // Dead with HP remaining returns to Idle right away and clears the dead flag.
                    if (PlayerController.inst.currentHP > 0) //버그 방지
                    {
                        DeadFalse();
                    }
                    yield return new WaitForSeconds(0.25f);
                    break;

            }


        }
    }
    public void DeadFalse()
    {
        state = PlayerState.Idle;
        anim.SetBool(AnimationHashList.deadAnimationHash, false);
    }
    void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Enemy"))
        {
            // Zero or negative HP both count as dead.
            if (PlayerController.inst.currentHP <= 0d) // currentHp가 0보다 작은 값으로 강제로 내려가는 버그가 있는듯, 발견하고 해당 조건문 추가.
            {
                state = PlayerState.Dead;
            }
            else
            {
                state = PlayerState.Attack;
            }
        }
    }
}
