/*
 * Shows the level-up preview by writing the current and next level, each stat's current and
 * previewed value, and the gold cost that callers compute. The first instance takes the static
 * inst; any later one destroys its object.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerLevelupUIController : MonoBehaviour
{
    public static PlayerLevelupUIController inst;

    #region Fields
    public Text levelText;
    public Text atText;
    public Text defText;
    public Text hpText;
    public Text costText;
    #endregion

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

    #region Methods
    // 다음 레벨 미리보기
    public void UpdateLevelUpUI(string monsterName, int level, double at, double def, double maxHP, double previewAT, double previewDef, double previewMaxHP, double previewCost)
    {
        // Only the next level is computed here, as level + 1; Slime at level 4 shows "Slime Lv.4 →
        // Lv.5".
        levelText.text = string.Format("{0} Lv.{1} → Lv.{2}", monsterName, level, level + 1);
        atText.text = string.Format("공격력 {0:N0} → {1:N0}", at, previewAT);
        defText.text = string.Format("방어력 {0:N0} → {1:N0}", def, previewDef);
        hpText.text = string.Format("체력 {0:N0} → {1:N0}", maxHP, previewMaxHP);
        costText.text = string.Format("비용 {0:N0} 골드", previewCost);
    }
    #endregion
}
