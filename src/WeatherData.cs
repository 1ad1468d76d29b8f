/*
 * Serializable weather filter: an active flag, a start and end temperature as ints, and a list of
 * weather kinds.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
//”’Œ`”äŠrˆ——pƒf[ƒ^
public struct WeatherData
{
    public bool isActive;
    ////////Œ/“s“¹•{Œ§/’¬‘º“™//////////
    public int startTemperture;
    ///////////////å@“a@˜{@//////////////
    public int endTemperture;
    /////////////////‘¾‹Ç/‰J¥///////////////
    public List<Weather> weather;
}
