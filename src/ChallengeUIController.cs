/*
 * Refreshes a challenge panel. It copies the eight running challenge counters from DataController
 * into the button's challengeCount array. It then shows the counter selected by the button's id
 * against its goal on a slider and label, and makes the panel interactable once the goal is
 * reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChallengeUIController : MonoBehaviour
{
    #region Fields
    public Slider slider;
    public Text challengeCountNumber;
    public Text challengeAward;
    public CanvasGroup canvasGroup;
    #endregion

    #region Methods
    public void UpdateUI(ChallengeButton challengeButton)
    {
        // 현재 챌린지 횟수 업데이트
        challengeButton.challengeCount[0] = DataController.Inst.challengeKillCount;
        challengeButton.challengeCount[1] = DataController.Inst.challengeBossKillCount;
        challengeButton.challengeCount[2] = DataController.Inst.challengeClickCount;
        challengeButton.challengeCount[3] = DataController.Inst.challengeUpgradeCount;
        challengeButton.challengeCount[4] = DataController.Inst.challengeRunningTime;
        challengeButton.challengeCount[5] = DataController.Inst.challengeChest;
        challengeButton.challengeCount[6] = DataController.Inst.challengeRegen;
        challengeButton.challengeCount[7] = DataController.Inst.challengeAD;

        // 슬라이더 업데이트
        canvasGroup.interactable = false;
        slider.minValue = 0;
        slider.maxValue = challengeButton.currentValue;
        // id picks which of the eight copied counters this panel tracks, so it must lie in 0–7.
        slider.value = challengeButton.challengeCount[challengeButton.id];
        challengeAward.text = string.Format("보상\n+{0} 영혼", challengeButton.award.ToString());
        challengeCountNumber.text = string.Format("{0} / {1}", challengeButton.challengeCount[challengeButton.id].ToString(), challengeButton.currentValue.ToString());

        // 목표 달성 시 시각적으로 표시 업데이트
        if (slider.value >= slider.maxValue)
        {
            canvasGroup.interactable = true;
            // Clamp the stored count to the goal; the label above was already written, so e.g.
            // count 12 with goal 10 still reads 12 / 10.
            challengeButton.challengeCount[challengeButton.id] = challengeButton.currentValue;
            slider.value = slider.maxValue;
        }
    }
    #endregion
}
