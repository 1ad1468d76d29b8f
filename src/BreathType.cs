/// <summary>
/// Unity stores enum fields as integers, so reordering members changes saved selections.
/// </summary>
public enum BreathType
{
    //UŒÄƒXƒP[ƒ‹Šg‘ç
    ScaleLerp,
    //UŒÄƒXƒP[ƒ‹Šg‘ç + —Ò‘¤•s“®Œ»
    ScaleLerp_HeadInactive,
    //UŒÄƒXƒgƒŒƒbƒ`ˆÚ“®
    SpriteSwitch,
    //“®‚©‚È‚¢
    None
}
