using UnityEngine;

/// <summary>
/// Animator parameter hashes of the hero models.
/// </summary>
public static class AnimationHashList
{
    public static readonly int deadAnimationHash = Animator.StringToHash("isDead");
    public static readonly int triggerAttack = Animator.StringToHash("attack");
}
