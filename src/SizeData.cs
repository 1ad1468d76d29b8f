/*
 * Serializable minimum and maximum pair for a size range.
 */
using System;

[Serializable]
public struct SizeData
{
    public float min;
    public float max;
}
