/*
 * Serializable position, rotation and scale, each stored as a Vector3.
 */
using System;
using UnityEngine;

[Serializable]
//³ndŒŸÌ°½Á[‚É‚Ì‚Ïg‚óè
public struct TransformData
{
    public Vector3 m_position;
    public Vector3 m_rotation;
    public Vector3 m_scale;
}
