using UnityEngine;

/// <summary>
/// Allowed only on methods; it records the enum type that the method's int argument stands for.
/// </summary>
[System.AttributeUsage(System.AttributeTargets.Method)]
public class EnumActionAttribute : PropertyAttribute
{
    public System.Type enumType;
    public EnumActionAttribute(System.Type enumType)
    {
        this.enumType = enumType;
    }
}
