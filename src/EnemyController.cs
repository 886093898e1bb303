using System.Collections;
using UnityEngine;

/// <summary>
/// 일반 몬스터: comes in from the right, stops at the hero and hits it once a second while
/// touching.
/// </summary>
public class EnemyController : MonoBehaviour
{
    public int id; // 공격음 번호
    public double hp = 30;
    public double at = 8;
    public float speed = 1.5f;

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
            SoundController.inst.EnemyAttackSound(id);
            yield return new WaitForSeconds(1f);
        }
    }

    // PlayerAttack(SendMessage)와 FriendAttack이 호출
    public void Hit(double damage)
    {
        hp -= damage;
        if (hp <= 0)
        {
            DataController.Inst.challengeKillCount++;
            Destroy(gameObject);
        }
    }
}
