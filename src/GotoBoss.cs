/*
 * Hides the boss button, ends practice, clears enemies and restarts normal spawning.
 */
using UnityEngine;

public class GotoBoss : MonoBehaviour
{
    public void GotoBossButton()
    {
        this.gameObject.SetActive(false);

        GameController.inst.StopPractice();
        RegenButton.inst.EnemyDelete();
        GameController.inst.StartSpawn();
    }

}
