/*
 * Serializable location filter: an active flag, a start and end longitude and latitude, a mode
 * flag named isExpectmode and a list of prefectures.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
//¶‚«•¨‚ª¶¬•s‰Â”\‚ÈŒø‰Ê‚É—R—ˆˆ—
public struct LocationData
{
    //¶¬¯•ÊƒtƒŠƒbƒN•s“¯‚Ì˜Q¬“™‚Åg‚¤Aƒtƒ‰ƒO
    public bool isActive;

 
    //ŒoXÂÜØnŠÊBÊA
    public float startLongitude;
    //Â¼Ü”Š”³Í”ÊB¶A
    public float startLatitude;

    //Œoxdİ”Š”ªÍ”ÜB^A
    public float endLongitude;
    //Â¼Ü”Š”³Í”ÊB¶A
    public float endLatitude;

    //“ú–{‹cE¼ŠCŠJGO“À“º’¦S
    public bool isExpectmode;

    ////////Œ/“s“¹•{Œ§/’¬‘º“™//////////
    public List<WeatherCore.Prefecture> location;


}
