/*
 * Deals periodic damage on behalf of the player's companions. A single kept instance starts a
 * coroutine that, once per second, finds every enemy and boss. It hits the active ones left of a
 * screen threshold with the combined per-second attack.
 */
using System.Collections;
using UnityEngine;

public class FriendAttack : MonoBehaviour {

    public static FriendAttack inst;

    /// <summary>
    /// Handle from StartAttack that StopAttack stops.
    /// </summary>
    Coroutine attackPerSec;

    Transform enemyPos;
    Transform enemyBossPos;


    private void Awake()
    {
		// if instance is not initialized then reference to current instance
        if (inst == null) {
            inst = this;
        }
        else if (inst != this) {
            Destroy(gameObject);
        }
    }

    public void Start()
	{
			StartAttack();
	}
	public void StartAttack()
	{
			attackPerSec = StartCoroutine(FriendsAttack());
	}
	public void StopAttack()
	{
			StopCoroutine(attackPerSec);
	}
	public IEnumerator FriendsAttack()
	{
			while (true)
			{
					EnemyController[] enemies = FindObjectsOfType<EnemyController>();
					EnemyBossController[] enemyBosses = FindObjectsOfType<EnemyBossController>();

					double friendAttack = 
							DataController.Inst.totalAttackPerSecond +
							DataController.Inst.addAttackPerSecond;

					// Nothing is hit while the sum is zero or negative, but the one-second wait
					// still runs.
					if (friendAttack > 0)
					{
							//일반 몬스터 때리기
							for (int i = 0; i < enemies.Length; i++)
							{
									enemyPos = enemies[i].transform;
									if (enemies[i].gameObject.activeInHierarchy)
									{
											// Viewport x runs from 0 at the left edge to 1 at the
											// right, so targets right of 0.8 are skipped while
											// those beyond the left edge are still hit.
											if (Camera.main.WorldToViewportPoint(enemyPos.position).x <= 0.8f)
											{
													enemies[i].Hit(friendAttack);
											} 
									}
							}

							//보스 몬스터 때리기
							for (int i = 0; i < enemyBosses.Length; i++)
							{
									enemyBossPos = enemyBosses[i].transform;
									if (enemyBosses[i].gameObject.activeInHierarchy)
									{
											if (Camera.main.WorldToViewportPoint(enemyBossPos.position).x <= 0.8f)
											{
													enemyBosses[i].Hit(friendAttack);
											}
									}
							}
					}

					//1초 기다리는 코드

					yield return new WaitForSeconds(1f);
			}
	}
}
