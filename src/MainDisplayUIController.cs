/*
 * Writes the hero's name, level, attack, defence and HP into four Text fields, then refreshes
 * PlayerHPBar.inst, which must exist whenever SetAll runs. The first instance takes the static
 * inst.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainDisplayUIController : MonoBehaviour
{
    public static MainDisplayUIController inst;

    #region Fields
    public Text monsterNameText;
    public Text atText;
    public Text defText;
    public Text hpText;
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
    public void SetAll(string monsterName, int level, double at, double addAt, double def, double addDef, double currentHP, double maxHP, double addMaxHp)
    {
        monsterNameText.text = string.Format("{0} Lv.{1}", monsterName, level);
        atText.text = string.Format("공격력 {0:N0} (+{1:N0})", at, addAt);
        defText.text = string.Format("방어력 {0:N0} (+{1:N0})", def, addDef);
        // N0 shows no decimals and uses the current culture's group separator, so 1234.6 shows as
        // 1,235 under an English culture.
        hpText.text = string.Format("체력 {0:N0} / {1:N0} (+{2:N0})", currentHP, maxHP, addMaxHp);
        // 체력바도 함께 갱신
        PlayerHPBar.inst.UpdateHPBarUI();
    }
    #endregion
}
