/*
 * Serializable bundle of a creature's location, time and weather data, each carrying its own
 * active flag.
 */
using UnityEngine;

[System.Serializable]
//¶‚«•¨‚Ìî•ñ
public struct CreatureData
{
    //¶‚«•¨‚ª¶¬•s‰Â”\‚ÈŒø‰Ê‚É—R—ˆˆ—
    ////////Œ/“s“¹•{Œ§/’¬‘º“™//////////
    public LocationData location;
    ///////////////å@“a@˜{@//////////////
    public TimeData time;
    /////////////////‘¾‹Ç/‰J¥///////////////
    public WeatherData weather;
}
