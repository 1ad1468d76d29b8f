using UnityEngine;

/// <summary>
/// Allowed only on fields; it records an enum type that a property drawer can read.
/// </summary>
[System.AttributeUsage(System.AttributeTargets.Field)]
public class EnumActionAttribute : PropertyAttribute
{
    public System.Type enumType;
    public EnumActionAttribute(System.Type enumType)
    {
        this.enumType = enumType;
    }
}
