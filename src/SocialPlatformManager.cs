using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

/// <summary>
/// Singleton kept across scene loads.
/// </summary>
public class SocialPlatformManager : MonoBehaviour
{
    public static SocialPlatformManager inst;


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
        // Runs after the duplicate check, so it keeps the surviving instance.
        DontDestroyOnLoad(inst);
    }

    void Start()
    {
        //PlayGames 초기화
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();

        // Activate the Google Play Games platform
        PlayGamesPlatform.InitializeInstance(config);
        // InitializeInstance must come before Activate.
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();
        // timeScale is forced to 1 on start and on both sign-in outcomes, regardless of the speed
        // toggle.
        Time.timeScale = 1;
        // 이건 게임이 시작하자마자 로그인을 시도할 때 쓴다.
        SignIn();
    }

    public void SignIn()
    {
        Time.timeScale = 1;
        PlayGamesPlatform.Instance.Authenticate(success =>
        {
            // Authenticate를 시도해서 성공했을 때
            if (success) { Debug.Log("Sign success"); Time.timeScale = 1; }

            // Authenticate를 시도해서 실패했을 때
            else { Debug.Log("Sign fail"); Time.timeScale = 1; }
        });
    }

    public void ReportStage(int highestStage)
    {
        // ID에 해당하는 리더보드에 스코어를 올림.
        PlayGamesPlatform.Instance.ReportScore(highestStage, "YOUR_STAGE_LEADERBOARD_ID", (bool success) =>
        {
        });
    }

    public void ReportLevel(int highestLevel)
    {
        // ID에 해당하는 리더보드에 스코어를 올림.

        PlayGamesPlatform.Instance.ReportScore(highestLevel, "YOUR_LEVEL_LEADERBOARD_ID", (bool success) =>
        {
        });
    }

    public void ShowLeaderboardUI()
    {
        // When not signed in, this starts an async sign-in that shows the board on success or
        // retries SignIn on failure; the board is shown at once only when already signed in.
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate(success =>
            {
                if (success)
                {
                    Social.ShowLeaderboardUI();
                }
                else
                {
                    SignIn();
                }
            });
        }
        else
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI();
        }
    }
}
