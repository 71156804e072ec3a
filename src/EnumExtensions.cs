/*
 * Maps an enum value to its DescriptionAttribute text via reflection.
 */
using System;
using System.Reflection;
using System.ComponentModel;

public static class EnumExtensions
{
    public static string GetDescription(this Enum value)
    {
        // GetField finds no field for undefined or combined flag values, so the name string is
        // returned instead.
        var field = value.GetType().GetField(value.ToString());
        var attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
        return attribute?.Description ?? value.ToString();
    }
}
