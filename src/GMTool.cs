using System;
using System.Collections.Generic;

/// <summary>
/// The debug (GM) panel's rows, added by the modules.
/// </summary>
public class GMTool
{
    public static GMTool Instance { get; } = new GMTool();

    public readonly List<GMToolItem> Items = new List<GMToolItem>();

    public void AddItem(GMToolItem item) => Items.Add(item);
}

// One GM row: a label, button, input or separator, its text and click action.
public class GMToolItem
{
    public readonly GMItemType type;
    public readonly Func<string> text;
    public readonly Action<string> onClick;
    public readonly string value;
    public readonly string hint;

    public GMToolItem(GMItemType type, Func<string> text, Action<string> onClick, string value, string hint)
    {
        this.type = type;
        this.text = text;
        this.onClick = onClick;
        this.value = value;
        this.hint = hint;
    }
}
