/*
 * Serializable time filter: an active flag, a start and end time, and a start and end month, all
 * stored as ints.
 */
using UnityEngine;

[System.Serializable]
//¶‚«•¨‚ª¶¬•s‰Â”\‚ÈŒø‰Ê‚É—R—ˆˆ—
public struct TimeData
{
    //¶¬¯•ÊƒtƒŠƒbƒN•s“¯‚Ì˜Q¬“™‚Åg‚¤Aƒtƒ‰ƒO
    public bool isActive;

    ////////Œ/“s“¹•{Œ§/’¬‘º“™//////////
    public int startTime;

    ///////////////å@“a@˜{@//////////////
    public int endTime;

    /////////////////‘¾‹Ç/‰J¥///////////////
    public int startMonth;
    public int endMonth;
}
