/*
 * Shows PlayerController.inst's currentHP out of finalMaxHp on a slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHPBar : MonoBehaviour
{
    public static PlayerHPBar inst;

    #region Fields
    public Slider hpBar;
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
    public void UpdateHPBarUI()
    {
        // maxValue is set before value, so a new HP above the old maximum isn't clamped to it.
        hpBar.maxValue = (float)PlayerController.inst.finalMaxHp;
        hpBar.value = (float)PlayerController.inst.currentHP;
    }
    #endregion
}
