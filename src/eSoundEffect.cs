/// <summary>
/// Effect clips in the name order of Resources/Sound/Effect/Effect, so EffectList[(int)id] plays it.
/// </summary>
public enum eSoundEffect
{
    ClickCoin01, ClickCoin02, Dead, LevelUp, Upgrade
}
