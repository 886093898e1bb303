using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Title icon that shows the check sprite while any challenge counter is at or above its threshold.
/// </summary>
public class ChallengeMainButton : MonoBehaviour
{
    public static ChallengeMainButton inst;
    public Image Icon;
    public Sprite notCheck;
    public Sprite check;
    private bool checkFlag;
    /// <summary>
    /// The thresholds use the same index order as the challenge ids in ChallengeButton.
    /// </summary>
    [SerializeField] private int[] challengeMaxValue = new int[8];
    [SerializeField] private int[] challengeValue = new int[8];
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
        Icon.GetComponent<Image>();

    }

    /// <summary>
    /// These values replace whatever the inspector held for challengeMaxValue.
    /// </summary>
    private void Start() //Start에서 처리해줌으로서 Invoke문을 쓰지 않아도 될것 같다.
    {
        //맥스벨류 초기화(한번만 저장해주면 됌)
        challengeMaxValue[0] = 1000; // 슬라임 처치 횟수
        challengeMaxValue[1] = 10; // 보스 처치 횟수
        challengeMaxValue[2] = 400; // 터치 횟수
        challengeMaxValue[3] = 100; // 레벨업 횟수 
        challengeMaxValue[4] = 30; // 실행 시간 
        challengeMaxValue[5] = 10; // 상자 구매 횟수
        challengeMaxValue[6] = 2;  // 재생성 횟수
        challengeMaxValue[7] = 5;	// AD 시청 횟수	


    }
    //도전과제 여부 체크
    public void CheckChallenge()
    {
        challengeValue[0] = DataController.Inst.challengeKillCount; // 슬라임 처치 횟수
        challengeValue[1] = DataController.Inst.challengeBossKillCount; // 보스 처치 횟수
        challengeValue[2] = DataController.Inst.challengeClickCount; // 터치 횟수
        challengeValue[3] = DataController.Inst.challengeUpgradeCount; // 레벨업 횟수 
        challengeValue[4] = DataController.Inst.challengeRunningTime; // 실행 시간 
        challengeValue[5] = DataController.Inst.challengeChest; // 상자 구매 횟수
        challengeValue[6] = DataController.Inst.challengeRegen; // 재생성 횟수
        challengeValue[7] = DataController.Inst.challengeAD; // AD 시청 횟수	
    }
    //Icon 업데이트
    public void UpdateUI()
    {
        checkFlag = false;
        CheckChallenge();
        // One met challenge is enough. checkFlag is cleared first, so the icon goes back to
        // notCheck once every counter is below its threshold again.
        for (int i = 0; i < 8; i++)//하나라도 만족하면 타이틀에 표시해야해서 for문으로 체크새줌.
        {
            if (challengeValue[i] >= challengeMaxValue[i])
            {
                checkFlag = true;
            }
        }
        if (checkFlag)
        {
            Icon.sprite = check;
        }
        else
        {
            Icon.sprite = notCheck;
        }
    }
}
