using System.Collections;
using UnityEngine;

/// <summary>
/// 보스 몬스터: fights like EnemyController; its kill clears a stage, which is saved and reported.
/// </summary>
public class EnemyBossController : MonoBehaviour
{
    public int id; // 공격음 번호
    public double hp = 150;
    public double at = 12;
    public float speed = 1f;

    Coroutine move;
    Coroutine attack;

    void OnEnable()
    {
        move = StartCoroutine(Move());
    }

    IEnumerator Move()
    {
        while (true)
        {
            transform.position += Vector3.left * speed * Time.deltaTime;
            yield return null;
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // 플레이어에 닿으면 멈추고 공격
        if (collision.gameObject.CompareTag("Player") && attack == null)
        {
            StopCoroutine(move);
            attack = StartCoroutine(Attack());
        }
    }

    IEnumerator Attack()
    {
        while (true)
        {
            PlayerController.inst.Hit(at);
            SoundController.inst.EnemyBossAttackSound(id);
            yield return new WaitForSeconds(1f);
        }
    }

    public void Hit(double damage)
    {
        hp -= damage;
        if (hp <= 0)
        {
            DataController.Inst.challengeBossKillCount++;
            // 스테이지 클리어: 최고 스테이지 저장, 리더보드에 보고
            DataController.Inst.highStage++;
            DataController.Inst.SavePlayer(PlayerController.inst);
            SocialPlatformManager.inst.ReportStage(DataController.Inst.highStage);
            Destroy(gameObject);
        }
    }
}
