/*
 * Runs the death screen. Enabling the object slows time, pauses friend attacks, plays the death
 * sound and shows the dead pose of the model matching the player's level. It also offers an
 * ad-based revive until OnClick resets the count, and disabling the object resumes friend attacks.
 * OnClick revives the player into practice mode, showing the boss button if it was hidden, and
 * restores the time scale.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PlayerDead : MonoBehaviour
{
    public static PlayerDead inst;

    private PlayerCharacter playerCharacter;
    public Button ADbutton;
    public GameObject BossButton;
    /// <summary>
    /// Counts ad revives; the ad button is offered only while it is 0, and OnClick clears it.
    /// </summary>
    int adCount;
    public GameObject[] character = new GameObject[9];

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

    // 사망창 띄우기
    public void DeadSign()
    {
        this.gameObject.SetActive(true);
    }

    void OnEnable()
    {
        Time.timeScale = 0.3f;

        ADbutton.gameObject.SetActive(adCount == 0);

        // Listeners are cleared before the one below is added so repeated enabling doesn't stack
        // ShowRewardedAd calls.
        ADbutton.onClick.RemoveAllListeners();
        FriendAttack.inst.StopAttack();

        int level = PlayerController.inst.level;
        int id = 0;
        
        SoundController.inst.EffectSound(eSoundEffect.Dead);

        // Same level ranges as PlayerCharacterChange.StartCharacter, e.g. level 700 gives id 5.
        if (level < 50)
        {
            id = 0;
        }
        else if (level < 100)
        {
            id = 1;
        }
        else if (level < 150)
        {
            id = 2;
        }
        else if (level < 300)
        {
            id = 3;
        }
        else if (level < 600)
        {
            id = 4;
        }
        else if (level < 1000)
        {
            id = 5;
        }
        else if (level < 1500)
        {
            id = 6;
        }
        else if (level < 2000)
        {
            id = 7;
        }
        else if (level >= 2000)
        {
            id = 8;
        }

        for (int i = 0; i < character.Length; i++)
        {
            character[i].gameObject.SetActive(false);
        }
        character[id].gameObject.SetActive(true);
        playerCharacter = character[id].gameObject.GetComponent<PlayerCharacter>();
        playerCharacter.state = PlayerCharacter.PlayerState.Dead;

        UnityAds.inst.id = 6;
        ADbutton.onClick.AddListener(UnityAds.inst.ShowRewardedAd);
    }

    void OnDisable()
    {
        FriendAttack.inst.StartAttack();
    }

    // Revive 버튼
    public void WatchingAD()
    {
        PlayerController.inst.WakeUP();
        this.gameObject.SetActive(false);
        adCount++;
    }

    public void OnClick()
    {
        if (BossButton.activeInHierarchy.Equals(false))
        {
            // With the boss button hidden, stop regular spawning and show the button so GotoBoss
            // can resume spawning.
            BossButton.SetActive(true);
            
            GameController.inst.StopSpawn();
            RegenButton.inst.EnemyDelete();
            PlayerController.inst.WakeUP();
            this.gameObject.SetActive(false);
            GameController.inst.StartPractice();
        }
        else
        {
            GameController.inst.StopPractice();
            RegenButton.inst.EnemyDelete();
            PlayerController.inst.WakeUP();
            this.gameObject.SetActive(false);
            GameController.inst.StartPractice();
        }

        // Undo the 0.3 slow-down set in OnEnable.
        if (SpeedButton.inst.check)
            DataController.Inst.TimeControl();
        else
            Time.timeScale = 1;

        adCount = 0;
        
    }
}
