/*
 * Wires the button to open the leaderboard through SocialPlatformManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankingButton : MonoBehaviour
{
    public Button rank;
    void Start()
    {
        rank.onClick.AddListener(SocialPlatformManager.inst.ShowLeaderboardUI);
    }
}
