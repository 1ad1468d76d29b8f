/*
 * Serializable snapshot of a rect transform's position, size and scale.
 */
using System;
using UnityEngine;

[Serializable]
public struct RecttransformData
{
	public Vector3 m_position;
	public Vector2 m_size;
	public Vector3 m_scale;
}
