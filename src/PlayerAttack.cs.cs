/*
 * On touching an Enemy-tagged trigger, sends Hit with the player's finalAt and plays the attack
 * sound.
 */
using UnityEngine;

public class PlayerAttack : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Enemy"))
        {
            collision.SendMessage("Hit", PlayerController.inst.finalAt);
            SoundController.inst.PlayAttackSound();
        }
    }
}
