/*
 * Speed toggle singleton. check mirrors the icon shown, and Setting and PlayerController read it
 * to choose between DataController.TimeControl and a timeScale of 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpeedButton : MonoBehaviour
{
    public static SpeedButton inst;
    public Button speedB;
    public Sprite onIcon;
    public Sprite offIcon;
    public bool check;

    private void Awake()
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
        // The initial state comes from timeScale: any value other than 1, including 0, shows the
        // on icon.
        if (Time.timeScale != 1f)
        {
            speedB.image.sprite = onIcon;
            check = true;
        }
        else
        {
            speedB.image.sprite = offIcon;
            check = false;
        }
        speedB.onClick.AddListener(IconChange);
    }

    void IconChange()
    {
        if (speedB.image.sprite == onIcon)
        {
            speedB.image.sprite = offIcon;
            check = false;
            Time.timeScale = 1f;
        }
        else
        {
            speedB.image.sprite = onIcon;
            check = true;
            DataController.Inst.TimeControl();

        }

    }
}
