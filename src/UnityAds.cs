/*
 * Plays a rewarded ad. When it finishes, it counts toward the ad challenge and, if id is 6,
 * revives through PlayerDead. A skipped or failed ad gives nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Rewarded ads; id tells which button asked (6: the death screen's revive).
/// </summary>
public class UnityAds : MonoBehaviour
{
    public static UnityAds inst;
    /// <summary>
    /// id is read only once the ad finishes, so callers set it before ShowRewardedAd, and it stays
    /// set until changed.
    /// </summary>
    public int id;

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

    public void ShowRewardedAd()
    {
        Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
    }

    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            DataController.Inst.challengeAD++;
            // 사망창 부활
            if (id == 6)
            {
                PlayerDead.inst.WatchingAD();
            }
        }
    }
}
