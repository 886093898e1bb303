/*
 * Clones the enemy or enemyBoss template at spawnPoint every spawnTime seconds. The normal run and
 * practice each keep their own Spawn coroutine, stopped through its stored handle. The first
 * instance takes the static inst; any later one destroys its object.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Spawns enemies at the spawn point: the normal run with a boss every bossCount enemies, or
/// practice with enemies only.
/// </summary>
public class GameController : MonoBehaviour
{
    public static GameController inst;

    public Transform spawnPoint;
    public EnemyController enemy;
    public EnemyBossController enemyBoss;
    public float spawnTime = 3f;
    public int bossCount = 5;

    Coroutine spawn;
    Coroutine practice;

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
        StartSpawn();
    }

    public void StartSpawn()
    {
        spawn = StartCoroutine(Spawn(true));
    }

    public void StopSpawn()
    {
        StopCoroutine(spawn);
    }

    public void StartPractice()
    {
        practice = StartCoroutine(Spawn(false));
    }

    public void StopPractice()
    {
        StopCoroutine(practice);
    }

    IEnumerator Spawn(bool withBoss)
    {
        for (int count = 1; ; count++)
        {
            // 보스는 일반 진행에서만 나옴
            Transform spawned = withBoss && count % bossCount == 0 ? Instantiate(enemyBoss).transform : Instantiate(enemy).transform;
            spawned.position = spawnPoint.position;
            yield return new WaitForSeconds(spawnTime);
        }
    }
}
