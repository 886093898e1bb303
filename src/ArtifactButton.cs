/*
 * Sells and applies one upgradeable artifact paid for in soul. Start restores saved fields through
 * DataController and refreshes the UI. UpgradeArtifact charges the cost, then raises cost and
 * ability. ArtifactIsPurchased then writes the bonus into the DataController field chosen by id,
 * and the result is saved.
 */
using System;
using UnityEngine;

public class ArtifactButton : MonoBehaviour {

    public ArtifactButtonUIController artifactButtonUIController;

    public string artifactName;

    public int level;
    public int startLevel = 1;

    /// <summary>
    /// Soul price of the next upgrade, derived from level by UpdateArtifact; the first upgrade from
    /// level 1 sets it to 300 × 1.77 = 531.
    /// </summary>
    public double currentCost;
    public double startCurrentCost = 300f;

    public int id;

    /// <summary>
    /// Fraction of the base stat granted as bonus; each upgrade adds startAbility, so 0.3 per
    /// purchase by default.
    /// </summary>
    public float ability;
    public float startAbility = 0.3f;

    public float costPow = 1.77f;

    public bool isPurchased = false;

    public void Start()
    {
        // Loading comes first so the UI calls below show the saved level, cost and purchase state.
        DataController.Inst.LoadArtifactButton(this);
        if (isPurchased)
        {
            gameObject.SetActive(true);
        }
        artifactButtonUIController.UpdateUI(this);
        artifactButtonUIController.ArtifactIsPurchasUI(this);
    }

    public void ArtifactIsPurchased()
    {
        // The bonus is base × ability and overwrites the previous add value instead of
        // accumulating, so calling this again recomputes it from the current base.
        if (isPurchased)
        {
            gameObject.SetActive(true);

            //클릭당 골드
            if (id == 0)
            {
                DataController.Inst.addGoldPerClick = DataController.Inst.goldPerClick * ability;
            }
            //초당 골드
            else if(id == 1)
            {
                DataController.Inst.addGoldPerSecond = DataController.Inst.totalGoldPerSecond * ability;
            }
            //초당 공격력
            else if (id == 2)
            {
                DataController.Inst.addAttackPerSecond = DataController.Inst.totalAttackPerSecond * ability;
            }
            //영혼획득량 증가
            else if (id == 3)
            {
                DataController.Inst.addSoul = (PlayerController.inst.level / 2) * ability;
            }

            //공격력증가
            else if (id == 4)
            {
                // Ids 4 to 6 also store base plus bonus; an attack of 10 with ability 0.3 gives
                // addAt 3 and finalAt 13.
                DataController.Inst.addAt = PlayerController.inst.at * ability;
                DataController.Inst.finalAt = PlayerController.inst.at + DataController.Inst.addAt;
            }
            //방어력 증가
            else if (id == 5)
            {
                DataController.Inst.addDef = PlayerController.inst.def * ability;
                DataController.Inst.finalDef = PlayerController.inst.def + DataController.Inst.addDef;
            }
            //체력 증가
            else if (id == 6)
            {
                DataController.Inst.addMaxHp = PlayerController.inst.maxHP * ability;
                DataController.Inst.finalMaxHp = PlayerController.inst.maxHP + DataController.Inst.addMaxHp;
            }
        }
        else
        {
            //클릭당 골드
            if (id == 0)
            {
                // When not purchased, ids 0 to 3 zero their add field, while ids 4 to 6 below
                // reset only the final stat and leave their add field as it was.
                DataController.Inst.addGoldPerClick = 0f;
            }

            //초당 골드
            else if (id == 1)
            {
                DataController.Inst.addGoldPerSecond = 0f;
            }

            //초당 공격력
            else if (id == 2)
            {
                DataController.Inst.addAttackPerSecond = 0f;
            }

            //영혼획득량 증가
            else if (id == 3)
            {
                DataController.Inst.addSoul = 0f;
            }

            //공격력증가
            else if (id == 4)
            {
                DataController.Inst.finalAt = PlayerController.inst.at;
            }

            //방어력 증가
            else if (id == 5)
            {
                DataController.Inst.finalDef = PlayerController.inst.def;
            }

            //체력 증가
            else if (id == 6)
            {
                DataController.Inst.finalMaxHp = PlayerController.inst.maxHP;
            }
        }

        artifactButtonUIController.UpdateUI(this);
        artifactButtonUIController.ArtifactIsPurchasUI(this);
    }

    public void UpgradeArtifact()
    {
        // The check uses the cost set by the previous upgrade or the save; a smaller balance does
        // nothing.
        if (DataController.Inst.soul >= currentCost)
        {
            isPurchased = true;
            DataController.Inst.soul -= currentCost;
            SoundController.inst.EffectSound(eSoundEffect.Upgrade);

            // UpdateArtifact runs before level++, so the new cost uses the old level: from level 2
            // it becomes 300 × 1.77² ≈ 939.87. Ability rises before the bonus is applied.
            UpdateArtifact();
            ArtifactIsPurchased();

            level++;

            artifactButtonUIController.UpdateUI(this);
            artifactButtonUIController.ArtifactIsPurchasUI(this);
            DataController.Inst.CheckArtifact();
            DataController.Inst.challengeUpgradeCount++;

            DataController.Inst.SaveArtifactButton(this);
        }
    }

    public void UpdateArtifact()
    {
        currentCost = startCurrentCost * Math.Pow(costPow, level);
        ability += startAbility;
    }
}
