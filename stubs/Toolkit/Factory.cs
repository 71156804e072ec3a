// Stand-in for the UI toolkit's XML node, package loading and object factory (FairyGUI-style XML, UIPackage, UIObjectFactory; not the real toolkit), plus a debug view for the host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public class XmlNode
{
    readonly System.Xml.XmlElement element;
    ElementList _elements;
    public XmlNode(System.Xml.XmlElement element) { this.element = element; }
    public string name => element.Name;

    public string GetAttribute(string attr, string defValue = null) => element.HasAttribute(attr) ? element.GetAttribute(attr) : defValue;
    public float GetAttributeFloat(string attr, float defValue) =>
        float.TryParse(GetAttribute(attr), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : defValue;
    public bool GetAttributeBool(string attr, bool defValue) => GetAttribute(attr) is string s ? s == "true" : defValue;

    public ElementList Elements()
    {
        if (_elements == null)
        {
            _elements = new ElementList();
            foreach (var n in element.ChildNodes)
                if (n is System.Xml.XmlElement e) _elements.Add(new XmlNode(e));
        }
        return _elements;
    }

    public ElementList Elements(string selector) => Elements().Filter(selector);
}

public static class PackageRegistry
{
    internal static readonly Dictionary<string, Type> extensions = new Dictionary<string, Type>();
    public static void SetPackageItemExtension(string url, Type type) => extensions[url] = type;
}

// Reads res/ui/<package>.xml once and builds its items:
// <package id name><component id name [type] [controllers="a:3,b"] [transitions="t0:1.5,t1"]><child name [type] [src="ui://..."] [item] [text] .../></component></package>
// (controller pages default to 10, transition seconds to 0.5; see NewOfType for the type values and Setup for the child attributes).
public static class ObjectFactory
{
    class Package
    {
        public string id, name;
        public readonly Dictionary<string, XmlNode> byId = new Dictionary<string, XmlNode>(), byName = new Dictionary<string, XmlNode>();
    }

    static readonly Dictionary<string, Package> packages = new Dictionary<string, Package>();
    static readonly HashSet<string> loadedFiles = new HashSet<string>();
    static string Folder => Path.Combine(AppContext.BaseDirectory, "res", "ui");

    static void Load(string file)
    {
        if (!loadedFiles.Add(Path.GetFullPath(file)) || !File.Exists(file)) return;
        var doc = new System.Xml.XmlDocument();
        try { doc.Load(file); }
        catch (System.Xml.XmlException e) { Debug.LogError($"UI package file {file}: {e.Message}"); return; }
        var root = new XmlNode(doc.DocumentElement);
        var p = new Package { id = root.GetAttribute("id", ""), name = root.GetAttribute("name", Path.GetFileNameWithoutExtension(file)) };
        foreach (XmlNode item in root.Elements())
        {
            if (item.GetAttribute("id") is string itemId) p.byId[itemId] = item;
            if (item.GetAttribute("name") is string itemName) p.byName[itemName] = item;
        }
        packages[p.name] = p;
    }

    static Package GetPackage(string pkgName)
    {
        if (pkgName == null) return null;
        if (!packages.ContainsKey(pkgName)) Load(Path.Combine(Folder, pkgName + ".xml"));
        return packages.TryGetValue(pkgName, out var p) ? p : null;
    }

    // "ui://<package id><item id>" or "ui://<package name>/<item name>".
    static (Package, XmlNode) Resolve(string url)
    {
        if (url == null || !url.StartsWith("ui://")) return (null, null);
        string rest = url.Substring(5);
        int slash = rest.IndexOf('/');
        if (slash >= 0)
        {
            var p = GetPackage(rest.Substring(0, slash));
            return p != null && p.byName.TryGetValue(rest.Substring(slash + 1), out var item) ? (p, item) : (null, null);
        }
        for (int pass = 0; pass < 2; pass++)
        {
            foreach (var p in packages.Values)
                if (p.id.Length > 0 && rest.StartsWith(p.id) && p.byId.TryGetValue(rest.Substring(p.id.Length), out var item)) return (p, item);
            if (pass == 0 && Directory.Exists(Folder))
                foreach (var f in Directory.GetFiles(Folder, "*.xml")) Load(f);
        }
        return (null, null);
    }

    public static string GetItemURL(string pkgName, string resName)
    {
        var p = GetPackage(pkgName);
        return p != null && p.byName.TryGetValue(resName, out var item) ? "ui://" + p.id + item.GetAttribute("id") : null;
    }

    public static ListItemBase CreateObject(string pkgName, string resName)
    {
        var p = GetPackage(pkgName);
        if (p == null) { Debug.LogError($"UI package '{pkgName}' not found in {Folder}"); return null; }
        if (!p.byName.TryGetValue(resName, out var item)) { Debug.LogError($"UI item '{resName}' not found in package '{pkgName}'"); return null; }
        return Create(p, item, null);
    }

    public static ListItemBase CreateObjectFromURL(string url)
    {
        var (p, item) = Resolve(url);
        if (item == null) { Debug.LogError($"UI item '{url}' not found"); return null; }
        return Create(p, item, null);
    }

    // The class registered for the item's URL, else the plain class of its type; then ConstructFromXML.
    static ListItemBase Create(Package p, XmlNode item, string type)
    {
        var obj = PackageRegistry.extensions.TryGetValue("ui://" + p.id + item.GetAttribute("id"), out var t)
            ? (ListItemBase)Activator.CreateInstance(t) : NewOfType(type ?? item.GetAttribute("type"));
        obj.name = item.GetAttribute("name", "");
        (obj as UiComponent)?.ConstructFromXML(item);
        obj.Setup(item);
        return obj;
    }

    internal static ListItemBase CreateChild(XmlNode child)
    {
        string src = child.GetAttribute("src"), type = child.GetAttribute("type");
        ListItemBase obj = null;
        if (src != null)
        {
            var (p, item) = Resolve(src);
            if (item != null) obj = Create(p, item, type);
            else Debug.LogError($"UI item '{src}' of child '{child.GetAttribute("name")}' not found");
        }
        if (obj == null)
        {
            obj = NewOfType(type);
            (obj as UiComponent)?.ConstructFromXML(child);
        }
        obj.Setup(child);
        return obj;
    }

    static ListItemBase NewOfType(string type)
    {
        switch (type)
        {
            case null: case "component": return new UiComponent();
            case "button": return new UiButton();
            case "text": return new TextLabel();
            case "richtext": return new RichTextBase();
            case "input": return new InputField();
            case "image": return new UiImage();
            case "loader": return new ImageLoader();
            case "graph": return new AnimBase();
            case "group": return new UiGroup();
            case "list": return new UiList();
            case "progress": return new ProgressBar();
            case "slider": return new SlideBar();
            default: Debug.LogError($"UI object type '{type}' unknown"); return new UiComponent();
        }
    }

    // "a:3,b" -> (a, 3), (b, null).
    internal static IEnumerable<(string, float?)> Specs(string list)
    {
        if (string.IsNullOrEmpty(list)) yield break;
        foreach (var spec in list.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
        {
            int colon = spec.IndexOf(':');
            if (colon < 0) yield return (spec, null);
            else yield return (spec.Substring(0, colon), float.Parse(spec.Substring(colon + 1), CultureInfo.InvariantCulture));
        }
    }
}

// For the host and tests: prints the open UI and taps or types into it by path ("name/#2/name").
public static class ToolkitDebug
{
    public static string Tree(ListItemBase root = null, bool all = false)
    {
        var sb = new StringBuilder();
        Write(sb, root ?? AudioSettings.root, 0, -1, all);
        return sb.ToString();
    }

    static void Write(StringBuilder sb, ListItemBase o, int depth, int index, bool all)
    {
        if (!o.visible && !all) return;
        sb.Append(' ', depth * 2);
        if (index >= 0) sb.Append('#').Append(index).Append(' ');
        sb.Append(string.IsNullOrEmpty(o.name) ? "-" : o.name).Append(" <").Append(o.GetType().Name).Append('>');
        string shown = o switch
        {
            TextLabel t => t.shownText,
            ProgressBar p => $"{p.value}/{p.max}",
            SlideBar s => $"{s.value}/{s.max}",
            ImageLoader l => l.url,
            _ => o.text,
        };
        if (!string.IsNullOrEmpty(shown)) sb.Append(" \"").Append(shown.Replace("\n", "\\n")).Append('"');
        var c = o as UiComponent;
        if (c != null) foreach (var ctl in c.controllers) sb.Append($" [{ctl.name}={ctl.selectedIndex}/{ctl.pageCount}]");
        if (!o.visible) sb.Append(" (hidden)");
        if (!o.touchable) sb.Append(" (untouchable)");
        if (o.grayed) sb.Append(" (grayed)");
        sb.Append('\n');
        if (c != null) for (int i = 0; i < c.children.Count; i++) Write(sb, c.children[i], depth + 1, i, all);
    }

    // A name picks the last visible child of that name (the top one), else the first of that name.
    public static ListItemBase Find(string path)
    {
        ListItemBase cur = AudioSettings.root;
        foreach (var part in (path ?? "").Split('/', StringSplitOptions.RemoveEmptyEntries))
        {
            if (!(cur is UiComponent c)) return null;
            if (part[0] == '#' && int.TryParse(part.Substring(1), out int i)) cur = i >= 0 && i < c.numChildren ? c.children[i] : null;
            else cur = c.children.FindLast(ch => ch.name == part && ch.visible) ?? c.GetChild(part);
            if (cur == null) return null;
        }
        return cur;
    }

    // Clicks like a player: the object and its parents must be visible and touchable.
    // PATH/LINK on a rich text clicks the link LINK in its text.
    public static bool Tap(string path)
    {
        int cut = path.LastIndexOf('/');
        if (Find(path) == null && cut > 0 && Find(path.Substring(0, cut)) is RichTextBase && Reachable(path.Substring(0, cut)) is RichTextBase rich)
        {
            rich.onClickLink.Call(path.Substring(cut + 1));
            return true;
        }
        var o = Reachable(path);
        if (o == null) return false;
        o.onClick.Call();
        return true;
    }

    // Sets an input's text (or a slider's value) and fires its onChanged.
    public static bool Type(string path, string text)
    {
        var o = Reachable(path);
        if (o is InputField input) { input.text = text; input.onChanged.Call(); return true; }
        if (o is SlideBar s && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var v)) { s.value = v; s.onChanged.Call(); return true; }
        if (o != null) Debug.LogWarning($"'{path}' is a {o.GetType().Name}, not an input");
        return false;
    }

    static ListItemBase Reachable(string path)
    {
        var o = Find(path);
        if (o == null) { Debug.LogWarning($"no UI object at '{path}'"); return null; }
        for (var p = o; p != null; p = p.parent)
            if (!p.visible || !p.touchable) { Debug.LogWarning($"'{path}' cannot be reached: '{p.name}' is {(p.visible ? "untouchable" : "hidden")}"); return null; }
        return o;
    }
}
