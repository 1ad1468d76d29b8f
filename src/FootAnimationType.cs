/// <summary>
/// Serialized by index, so new animation kinds belong before None or at the end.
/// </summary>
public enum FootAnimationType
{
    //‰ñ“]
    Rotation,
    //‚P‚«‚²‚ÆˆÚ“®
    Translate,
    //‰ñ“]‚¾‚¯”½“]
    Rotation_Translate,
    //ˆêŠû“I‚É‰ñ“]
    Rotation_OnlyPositive,
    //ˆêŠû“I‚É‰ñ“]‚Ü‚Ü‚ÅˆÚ“®
    Rotation_OnlyPositive_Translate,
    //—]‚è“®‚©‚È‚¢
    None
}
