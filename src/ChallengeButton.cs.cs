/*
 * Each instance is one challenge entry that copies eight challenge counters from DataController
 * into challengeCount. When its slider has reached maxValue, a click adds award to soul and zeroes
 * the counter chosen by id. challengeUIController.UpdateUI(this) runs on Start, on every enable
 * and after every click.
 */
using UnityEngine;
using UnityEngine.UI;
public class ChallengeButton : MonoBehaviour
{
    public ChallengeUIController challengeUIController;
    public Slider slider;
    public int currentValue;
    public int award;
    public int id;
    [HideInInspector]
    public int[] challengeCount;

    public void Awake()
    {
        // The slider only displays progress; the player cannot drag it. challengeCount has one
        // slot per counter, in the same 0–7 order as the id branches in OnClick.
        slider.interactable = false;
        challengeCount = new int[8];
    }

    private void Start()
    {

        // This call comes before challengeCount is copied from DataController below.
        challengeUIController.UpdateUI(this);
        challengeCount[0] = DataController.Inst.challengeKillCount;
        challengeCount[1] = DataController.Inst.challengeBossKillCount;
        challengeCount[2] = DataController.Inst.challengeClickCount;
        challengeCount[3] = DataController.Inst.challengeUpgradeCount;
        challengeCount[4] = DataController.Inst.challengeRunningTime;
        challengeCount[5] = DataController.Inst.challengeChest;
        challengeCount[6] = DataController.Inst.challengeRegen;
        challengeCount[7] = DataController.Inst.challengeAD;


    }
    private void OnEnable()
    {
        challengeUIController.UpdateUI(this);
    }

    public void OnClick()
    {
        // Only a full slider counts as complete; any other click just refreshes the UI. id must be
        // 0–7 because challengeCount has eight slots.
        if (slider.value >= slider.maxValue)
        {
            slider.value = slider.maxValue;
            //성공 카운트 올리기.
            challengeCount[id] = currentValue;
            //보상 별 주기
            DataController.Inst.soul += award;
            if (id == 0) // 슬라임 처치 보상
            {
                DataController.Inst.challengeKillCount = 0;
            }
            else if (id == 1) // 보스 처치 보상
            {
                DataController.Inst.challengeBossKillCount = 0;
            }
            else if (id == 2) // 터치 보상 
            {
                DataController.Inst.challengeClickCount = 0;
            }
            else if (id == 3) // 업그레이드 보상 
            {
                DataController.Inst.challengeUpgradeCount = 0;
            }
            else if (id == 4) // 실행시간 보상
            {
                DataController.Inst.challengeRunningTime = 0;
            }
            else if (id == 5) // 상자 구매 보상 
            {
                DataController.Inst.challengeChest = 0;
            }
            else if (id == 6) // 재생 보상 
            {
                DataController.Inst.challengeRegen = 0;
            }
            else if (id == 7) // 광고 시청 보상 
            {
                DataController.Inst.challengeAD = 0;
            }
        }
        //UI 갱신
        challengeUIController.UpdateUI(this);
    }
}
