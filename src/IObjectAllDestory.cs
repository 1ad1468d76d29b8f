//--------------------------------------------
// ‘S‚Ä‚Ì‰æ–ÊˆÚ“®Œã‚ªF‚âŒ`ó‚Ì•ÏX‚ğ‰Á‚¦‚é‚½‚ß‚Éæ“¾•K—v‚È‚Ì
//--------------------------------------------
public interface IObjectAllDestory
{
    /// <summary>
    /// Single parameterless call; what gets removed is left to each implementer.
    /// </summary>
    void AllDestory();
}
