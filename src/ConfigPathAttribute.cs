/*
 * Marks a class with a config file path and a required flag; both are set once in the constructor
 * and exposed read-only.
 */
using System;
using UnityEngine;

[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public class ConfigPathAttribute : Attribute
{
    /// <summary>
    ///
    /// </summary>
    /// <param name="path">配置文件路径</param>
    /// <param name="required">是否必需</param>
    public ConfigPathAttribute(string path, bool required = true)
    {
        Path = path;
        Required = required;
    }

    public string Path { get; } 

    public bool Required { get; }
}
