/*
 * Pauses time while the popup is active and restores the timeScale it found on opening.
 */
using UnityEngine;

public class ExitPopUp : MonoBehaviour
{
    private float BeforetimeScale;
    void OnEnable()
    {
        BeforetimeScale = Time.timeScale;
        Time.timeScale = 0;
    }
    void OnDisable()
    {
        Time.timeScale = BeforetimeScale;
    }
}
