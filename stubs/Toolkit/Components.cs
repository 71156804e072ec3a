// Stand-in for the UI toolkit's object classes (FairyGUI-style GComponent, GButton, GTextField, GList, GLoader, GRoot, ...; not the real toolkit).
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class UiComponent : ListItemBase
{
    internal readonly List<ListItemBase> children = new List<ListItemBase>();
    internal readonly List<UiController> controllers = new List<UiController>();
    internal readonly List<UiTransition> transitions = new List<UiTransition>();

    public int numChildren => children.Count;

    // Builds the controllers, children and transitions of a component element, in order (see ObjectFactory).
    public virtual void ConstructFromXML(XmlNode xml)
    {
        if (xml == null) return;
        foreach (var (n, pages) in ObjectFactory.Specs(xml.GetAttribute("controllers")))
            controllers.Add(new UiController(n, (int)(pages ?? 10)) { parent = this });
        foreach (XmlNode c in xml.Elements("child")) AddChild(ObjectFactory.CreateChild(c));
        foreach (var (n, seconds) in ObjectFactory.Specs(xml.GetAttribute("transitions")))
            transitions.Add(new UiTransition(n, seconds ?? 0.5f) { owner = this });
    }

    public ListItemBase AddChild(ListItemBase child) => AddChildAt(child, children.Count);

    public ListItemBase AddChildAt(ListItemBase child, int index)
    {
        if (child == null) return null;
        if (child.parent != null) child.parent.RemoveChild(child);
        children.Insert(Math.Min(Math.Max(index, 0), children.Count), child);
        child.parent = this;
        return child;
    }

    public ListItemBase RemoveChild(ListItemBase child, bool dispose = false)
    {
        int i = children.IndexOf(child);
        return i < 0 ? child : RemoveChildAt(i, dispose);
    }

    public ListItemBase RemoveChildAt(int index, bool dispose = false)
    {
        var child = GetChildAt(index);
        children.RemoveAt(index);
        child.parent = null;
        if (dispose) child.Dispose();
        return child;
    }

    public void RemoveChildren(int beginIndex = 0, int endIndex = -1, bool dispose = false)
    {
        if (endIndex < 0 || endIndex >= children.Count) endIndex = children.Count - 1;
        for (int i = endIndex; i >= beginIndex; i--) RemoveChildAt(i, dispose);
    }

    public ListItemBase GetChild(string childName) => children.Find(c => c.name == childName);
    public int GetChildIndex(ListItemBase child) => children.IndexOf(child);

    public ListItemBase GetChildAt(int index)
    {
        if (index < 0 || index >= children.Count)
            throw new ArgumentOutOfRangeException(nameof(index), $"'{name}' ({GetType().Name}) has {children.Count} children, not #{index}");
        return children[index];
    }

    public ListItemBase[] GetChildren() => children.ToArray();

    public UiController GetController(string controllerName) => controllers.Find(c => c.name == controllerName);
    public UiController GetControllerAt(int index) => index >= 0 && index < controllers.Count ? controllers[index]
        : throw new ArgumentOutOfRangeException(nameof(index), $"'{name}' ({GetType().Name}) has {controllers.Count} controllers, not #{index}");
    public UiTransition GetTransition(string transitionName) => transitions.Find(t => t.name == transitionName);
    public UiTransition GetTransitionAt(int index) => index >= 0 && index < transitions.Count ? transitions[index]
        : throw new ArgumentOutOfRangeException(nameof(index), $"'{name}' ({GetType().Name}) has {transitions.Count} transitions, not #{index}");
    public void EnsureBoundsCorrect() { }

    public override void Dispose()
    {
        if (isDisposed) return;
        foreach (var t in transitions) t.Stop(false);
        foreach (var c in children.ToArray()) c.Dispose();
        base.Dispose();
    }
}

public class UiButton : UiComponent
{
    string _title;
    // Switch for the press animation on click; nothing here animates clicks, so it only keeps the value.
    public bool isCloseClickAnim;
    public string title
    {
        get => _title;
        set { _title = value; if (GetChild("title") is TextLabel t) t.text = value; }
    }
    public override string text { get => title; set => title = value; }
}

public class TextFormat
{
    public int size = 24;
    public Color color = Color.black;
}

public class TextLabel : ListItemBase
{
    Dictionary<string, string> _vars;
    public Color color = Color.black;
    public SizeAxis autoSize = SizeAxis.Both;
    public bool UBBEnabled;
    public TextFormat textFormat = new TextFormat();

    public TextLabel SetVar(string varName, string value)
    {
        (_vars ??= new Dictionary<string, string>())[varName] = value;
        return this;
    }

    // Vars apply when the shown text is read.
    public void FlushVars() { }

    // The text as shown: {name=default} and {name} templates replaced by the vars set with SetVar.
    public string shownText => _vars == null || _text == null ? _text :
        Regex.Replace(_text, @"\{(\w+)(?:=([^}]*))?\}", m => _vars.TryGetValue(m.Groups[1].Value, out var v) ? v : m.Groups[2].Value);
}

public class RichTextBase : TextLabel
{
    EventListener _onClickLink;
    public EventListener onClickLink => _onClickLink ??= new EventListener(this, "onClickLink");
}

public class InputField : TextLabel
{
    // A new input holds an empty text, as in the toolkit (callers read text.Replace without a null check).
    public InputField() { _text = ""; }
    EventListener _onChanged;
    public EventListener onChanged => _onChanged ??= new EventListener(this, "onChanged");
}

public class UiImage : ListItemBase
{
    public Color color = Color.white;
    public float fillAmount = 1f;
}

public class UiGroup : ListItemBase { }

public class AnimBase : ListItemBase
{
    public Color color = Color.white;
    public NativeObjectWrapper nativeObject { get; private set; }
    public void SetNativeObject(NativeObjectWrapper obj) => nativeObject = obj;
}

public class ImageLoadResult
{
    public Texture nativeTexture;
    public TextureDestroyMode destroyMethod;
    public ImageLoadResult(Texture texture) { nativeTexture = texture; }
    public ImageLoadResult(Sprite sprite) { nativeTexture = sprite?.texture; }

    public void Dispose()
    {
        if (destroyMethod == TextureDestroyMode.Destroy && nativeTexture != null) UnityEngine.Object.Destroy(nativeTexture);
        nativeTexture = null;
    }
}

public class ImageLoader : ListItemBase
{
    public string url;
    public ImageLoadResult texture;
    public Material material;
    public AspectScaleMode fill;
    public TextAlignment align;
    public VerticalAlignment verticalAlign;
    // Load-state marks the game's loaders set on the loader itself.
    public bool m_loading, m_bIsLoadOK;
    public Action completed;
    public override string icon { get => url; set => url = value; }

    public override void Setup(XmlNode xml)
    {
        base.Setup(xml);
        url = xml.GetAttribute("url", url);
    }
}

public class ProgressBar : UiComponent
{
    public double min, max = 100, value;

    public TweenHandle TweenValue(double endValue, float duration)
    {
        double from = value;
        return TweenHandle.Start(this, duration, t => value = from + (endValue - from) * t);
    }

    public override void Setup(XmlNode xml)
    {
        base.Setup(xml);
        min = xml.GetAttributeFloat("min", (float)min);
        max = xml.GetAttributeFloat("max", (float)max);
        value = xml.GetAttributeFloat("value", (float)value);
    }
}

public class SlideBar : UiComponent
{
    public double min, max = 100, value;
    EventListener _onChanged;
    public EventListener onChanged => _onChanged ??= new EventListener(this, "onChanged");

    public override void Setup(XmlNode xml)
    {
        base.Setup(xml);
        min = xml.GetAttributeFloat("min", (float)min);
        max = xml.GetAttributeFloat("max", (float)max);
        value = xml.GetAttributeFloat("value", (float)value);
    }
}

public class ScrollPane
{
    public readonly UiList owner;
    public int currentPageX, currentPageY;
    EventListener _onScroll, _onScrollEnd, _onPullUpRelease;
    public ScrollPane(UiList owner) { this.owner = owner; }
    public EventListener onScroll => _onScroll ??= new EventListener(this, "onScroll");
    public EventListener onScrollEnd => _onScrollEnd ??= new EventListener(this, "onScrollEnd");
    public EventListener onPullUpRelease => _onPullUpRelease ??= new EventListener(this, "onPullUpRelease");
}

// Every item is built and rendered, virtual or not.
public class UiList : UiComponent
{
    public string defaultItem;
    public ItemRendererDelegate itemRenderer;
    public int layoutColumn;
    public bool isVirtual { get; private set; }
    ScrollPane _scrollPane;
    public ScrollPane scrollPane => _scrollPane ??= new ScrollPane(this);

    public int numItems
    {
        get => numChildren;
        set
        {
            while (numChildren > value) RemoveChildAt(numChildren - 1, true);
            while (numChildren < value)
                AddChild(ObjectFactory.CreateObjectFromURL(defaultItem) ?? new UiComponent { name = "missing item" });
            RefreshVirtualList();
        }
    }

    public void SetVirtual() => isVirtual = true;

    public void RefreshVirtualList()
    {
        if (itemRenderer == null) return;
        for (int i = 0; i < numChildren; i++) itemRenderer(i, GetChildAt(i));
    }

    public int GetFirstChildInView() => 0;
    public void ScrollToView(int index, bool ani = false, bool setFirst = false) { }

    public override void Setup(XmlNode xml)
    {
        base.Setup(xml);
        defaultItem = xml.GetAttribute("item", defaultItem);
    }
}

// The UI root (GRoot-like), 1080x1920.
public class AudioSettings : UiComponent
{
    static AudioSettings _root;
    public static AudioSettings root => _root ??= new AudioSettings();
    public float volume = 1f;
    public float ratio = 1f;
    AudioSettings() { name = "root"; SetSize(1080, 1920); }
}
