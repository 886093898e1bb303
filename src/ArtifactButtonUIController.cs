/*
 * Writes an ArtifactButton's name and level, soul cost and ability into Text fields; UpdateUI
 * leaves the purchase text to ArtifactIsPurchasUI.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArtifactButtonUIController : MonoBehaviour
{
    #region Fields
    public Text artifactName;
    public Text artifactCost;
    public Text artifactAbility;
    public Text artifactPurchased;
    #endregion

    #region Methods
    public void UpdateUI(ArtifactButton artifactButton)
    {
        artifactName.text = string.Format("{0} Lv.{1}", artifactButton.artifactName, artifactButton.level);
        artifactCost.text = string.Format("비용 {0:N0} 영혼", artifactButton.currentCost);
        // ability is a fraction, so 0.25 shows as "능력 +25%".
        artifactAbility.text = string.Format("능력 +{0:N0}%", artifactButton.ability * 100);
    }

    // 구매 여부 표시
    public void ArtifactIsPurchasUI(ArtifactButton artifactButton)
    {
        artifactPurchased.text = artifactButton.isPurchased ? "구매 완료" : "미구매";
    }
    #endregion
}
