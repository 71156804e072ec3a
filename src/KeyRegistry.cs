/*
 * Keeps a static table from string keys to a value type and a cloud-save flag; Register adds each
 * key at most once and Get reads it back.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// NPC 协议数据结构
/// </summary>
public class RegisterEntry
{
    public Type ValueType { get; }
    public bool CloudSave { get; }

    public RegisterEntry(Type protocolType, bool cloudSave = true)
    {
        ValueType = protocolType;
        CloudSave = cloudSave;
    }
}

/// <summary>
/// NPC 数据库数据
/// </summary>
public static class KeyRegistry
{
    private static readonly Dictionary<string, RegisterEntry> m_protocols
        = new Dictionary<string, RegisterEntry>();

    /// <summary>
    /// 注册一个 NPC 协议
    /// </summary>
    public static bool Register<T>(string key, bool cloudSave = true)
    {
        // A repeated key returns false and keeps the first entry, so Add never meets a duplicate.
        if (m_protocols.ContainsKey(key))
            return false;

        m_protocols.Add(key, new RegisterEntry(typeof(T), cloudSave));
        return true;
    }
    
    public static RegisterEntry Get(string keyName)
    {
        // An unregistered key yields null.
        return m_protocols.GetValueOrDefault(keyName);
    }
}
