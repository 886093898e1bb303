/*
 * Settings panel singleton that applies its slider and toggles to SoundController's five
 * AudioSources and pauses the game while open. Opening sets timeScale to 0. Closing calls
 * DataController.TimeControl when SpeedButton.check is set, otherwise sets timeScale to 1.
 * AllSetting runs on Start, enable and disable.
 */
using UnityEngine;
using UnityEngine.UI;

public class Setting : MonoBehaviour
{
    public static Setting inst;
    public Slider volumeSlider;
    public Toggle EffectSoundToggle;
    public Toggle BGMToggle;
    public Toggle PushToggle;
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

    void Start()
    {
        AllSetting();
    }
    private void OnEnable()
    {
        AllSetting();
        Time.timeScale = 0;
    }
    private void OnDisable()
    {
        AllSetting();
        if (SpeedButton.inst.check)
        {
            DataController.Inst.TimeControl();
        }
        else
        {
            Time.timeScale = 1f;
        }



    }
    private void Volume()
    {
        // The slider range is forced to 0–0.7, so any volume taken from it stays at or below 0.7.
        volumeSlider.minValue = 0f;
        volumeSlider.maxValue = 0.7f;
        // BGM follows the slider only while its toggle is on. The four effect sources share the
        // slider value and a single toggle.
        if (!BGMToggle.isOn) //토글이 꺼져 있는 경우
        {
            SoundController.inst.BGM.volume = 0f;
        }
        else //토글이 켜져 있는 경우
        {
            SoundController.inst.BGM.volume = volumeSlider.value; // 열렸을때 슬라이더의 원래 볼륨이 쓰이도록 함.
        }

        if (!EffectSoundToggle.isOn)
        {
            SoundController.inst.Effect.volume = 0f;
            SoundController.inst.EAttack.volume = 0f;
            SoundController.inst.PAttack.volume = 0f;
            SoundController.inst.EBAttack.volume = 0f;

        }
        else
        {
            SoundController.inst.Effect.volume = volumeSlider.value;
            SoundController.inst.PAttack.volume = volumeSlider.value;
            SoundController.inst.EAttack.volume = volumeSlider.value;
            SoundController.inst.EBAttack.volume = volumeSlider.value;
        }
    }
    /// <summary>
    /// Repeats the mute step of Volume, so a toggled-off effect group stays at 0 after AllSetting.
    /// </summary>
    private void EffectSoundToggleSet()
    {
        if (!EffectSoundToggle.isOn) //토글이 꺼져 있는 경우
        {
            SoundController.inst.Effect.volume = 0f;
            SoundController.inst.EAttack.volume = 0f;
            SoundController.inst.PAttack.volume = 0f;
            SoundController.inst.EBAttack.volume = 0f;
        }
    }
    /// <summary>
    /// Same repeated mute step for BGM.
    /// </summary>
    private void BGMToggleSet()
    {
        if (!BGMToggle.isOn) //토글이 꺼져 있는 경우
        {
            SoundController.inst.BGM.volume = 0f;
        }

    }
    private void PushToggleSet()
    {
    }
    private void AllSetting()
    {
        Volume();
        EffectSoundToggleSet();
        BGMToggleSet();
        PushToggleSet();
    }

}
