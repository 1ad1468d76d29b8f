/*
 * Serializable sine wave settings: speed, power, and a time value hidden from the Inspector.
 */
using UnityEngine;

[System.Serializable]
public struct SinParameter
{
    //ir‚ÌƒXƒs[ƒh
    public float m_sinSpeed;
    //—yŒ¨‚ÌP—š‚«‚³
    public float m_sinPower;
    //irŒ¨‚Ì‹–—eŒë·H
    [HideInInspector]
    public float m_sinTime;




}
