/*
 * Plain serializable data record for one creature: name, id, type number, size, weight, rarity,
 * comments, points, creature type, power, speed, object size and shadow type. The constructor
 * copies each argument into the matching public field.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lets Unity serialize instances, for example in inspector lists.
/// </summary>
[System.Serializable]
public class FrickCreatureInfo
{
    public FrickCreatureInfo(string _name, string _id, int _number,float _size, float _weight, int _rare, List<string> _comment, int _point, CreatureType _cType, int _power, float _speed, Vector2 _oSize, ShadowType _shadow) 
    {
        creatureName    = _name;
        creatureId      = _id;
        creatureTypeNumber = _number;
        creatureSize    = _size;
        creatureWeight  = _weight;
        creatureRare    = _rare;
        // The comment list is stored by reference, so later changes to the caller's list show up
        // here.
        creatureComment = _comment;
        creaturePoint   = _point;
        creatureType    = _cType;
        creaturePower   = _power;
        creatureSpeed   = _speed;
        creatureObjectSize = _oSize;
        creatureShadow = _shadow;
    }

    public string           creatureName        = default;
    public string           creatureId          = default;
    public int              creatureTypeNumber  = default;
    public float            creatureSize        = default;
    public float            creatureWeight      = default;
    public int              creatureRare        = default;
    public List<string>     creatureComment     = default;
    public int              creaturePoint       = default;
    public CreatureType     creatureType        = default;
    public int              creaturePower       = default;
    public float            creatureSpeed       = default;
    public Vector2          creatureObjectSize  = default;
    public ShadowType       creatureShadow      = default;    
}
