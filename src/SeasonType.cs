/// <summary>
/// Four seasons in calendar order starting at spring, stored by index.
/// </summary>
public enum SeasonType
{
    //t
    Spring,
    //‰Ä
    Summer,
    //H
    Autumn,
    //“~
    Winter
}
