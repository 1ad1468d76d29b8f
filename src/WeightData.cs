/*
 * Serializable minimum and maximum pair for a weight range.
 */
using System;

[Serializable]
public struct WeightData
{
    public float min;
    public float max;
}
