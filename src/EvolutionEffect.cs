/*
 * Plays an evolution effect. At the eight milestone levels it shows the effect, slows time to 0.3,
 * and displays the matching character model and name. TimeCheck sets the time scale back from the
 * speed-button setting, and the singleton in Awake exposes it through inst.
 */
using UnityEngine;
using UnityEngine.UI;

public class EvolutionEffect : MonoBehaviour
{
    public static EvolutionEffect inst;

    #region Fields
    public GameObject evolutionEffect;
    public Text nameText;
    public GameObject[] character = new GameObject[8];
    private int id;
    #endregion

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

    public void TimeCheck()
    {
        // With the speed toggle on, DataController decides the time scale; otherwise normal speed
        // is restored.
        if (SpeedButton.inst.check)
            DataController.Inst.TimeControl();
        else
            Time.timeScale = 1;
    }
    
    public void EvolveEff(int level)
    {
        // Any other level leaves the effect, time scale and name untouched.
        if (level == 50 || level == 100 || level == 150 || level == 300 || level == 600 || level == 1000 || level == 1500 || level == 2000)
        {
            evolutionEffect.gameObject.SetActive(true);
            Time.timeScale = 0.3f;

            if (level == 50)
            {
                id = 0;
                // this.name renames the game object itself; it is reused below as the displayed
                // text.
                this.name = "해골병사";
            }
            else if (level == 100)
            {
                id = 1;
                this.name = "오크전사";
            }
            else if (level == 150)
            {
                id = 2;
                this.name = "유령";
            }
            else if (level == 300)
            {
                id = 3;
                this.name = "해골왕";
            }
            else if (level == 600)
            {
                id = 4;
                this.name = "모래괴물";
            }
            else if (level == 1000)
            {
                id = 5;
                this.name = "미노타우르스";
            }
            else if (level == 1500)
            {
                id = 6;
                this.name = "마족";
            }
            else if (level == 2000)
            {
                id = 7;
                this.name = "마신";
            }

            for (int i = 0; i < character.Length; i++)
            {
                character[i].gameObject.SetActive(false);
            }
            // id here runs 0–7 for milestones 50–2000, one lower than the index
            // PlayerCharacterChange uses for the same level.
            character[id].gameObject.SetActive(true);
            nameText.text = string.Format("{0}", this.name);
        }
    }
}
