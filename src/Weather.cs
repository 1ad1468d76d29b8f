/// <summary>
/// Six weather kinds, from Sun through HarvyRain to Storm.
/// </summary>
public enum Weather 
{
    Sun,
    Cloud,
    Rain,
    Snow,
    HarvyRain	,
    Storm		,
}
