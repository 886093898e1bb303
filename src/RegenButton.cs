using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 재생: pays the souls, restarts at level 1 and changes the background.
/// </summary>
public class RegenButton : MonoBehaviour
{
    public static RegenButton inst;
    public Text soulText;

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

    public void Regen()
    {
        DataController.Inst.challengeRegen++;
        PlayerController.inst.Reset();
        BackgroundChange.inst.ChangeBackground();
        // 1레벨에서 다시 예상 영혼 계산
        DataController.Inst.getSoulCount = PlayerController.inst.level + DataController.Inst.addSoul;
        UpdateUI();
    }

    // 모든 몬스터 제거
    public void EnemyDelete()
    {
        foreach (EnemyController enemy in FindObjectsOfType<EnemyController>())
        {
            Destroy(enemy.gameObject);
        }
        foreach (EnemyBossController enemyBoss in FindObjectsOfType<EnemyBossController>())
        {
            Destroy(enemyBoss.gameObject);
        }
    }

    // 재생 시 받을 영혼 표시
    public void UpdateUI()
    {
        soulText.text = string.Format("재생 +{0:N0} 영혼", DataController.Inst.getSoulCount);
    }
}
