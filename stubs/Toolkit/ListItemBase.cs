// Stand-in for the UI toolkit's base object (FairyGUI-style GObject), its events and display holder (not the real toolkit).
using System;
using System.Collections.Generic;
using UnityEngine;

public delegate void ActionCallback();
public delegate void ObjectCallback(object param);
public delegate void ItemRendererDelegate(int index, ListItemBase item);

public class LinkClickEvent
{
    public object sender;
    public string type;
    public object data;
}

// The event list behind onClick, onChanged, ...: handlers with no argument or with the event.
public class EventListener
{
    readonly object owner;
    readonly string type;
    readonly List<Delegate> handlers = new List<Delegate>();
    public EventListener(object owner, string type) { this.owner = owner; this.type = type; }
    public bool isEmpty => handlers.Count == 0;
    public void Add(ClickCallback callback) { if (callback != null && !handlers.Contains(callback)) handlers.Add(callback); }
    public void Add(LinkClickCallback callback) { if (callback != null && !handlers.Contains(callback)) handlers.Add(callback); }
    public void Remove(ClickCallback callback) => handlers.Remove(callback);
    public void Remove(LinkClickCallback callback) => handlers.Remove(callback);
    public void Set(ClickCallback callback) { handlers.Clear(); Add(callback); }
    public void Set(LinkClickCallback callback) { handlers.Clear(); Add(callback); }
    public void Clear() => handlers.Clear();
    public void Call() => Call(null);
    public void Call(object data)
    {
        var ctx = new LinkClickEvent { sender = owner, type = type, data = data };
        foreach (var h in handlers.ToArray())
        {
            if (h is ClickCallback c) c();
            else ((LinkClickCallback)h)(ctx);
        }
    }
}

// The engine-side holder of a toolkit object (created on first use), with a RectTransform as UI objects have.
public class DisplayObject
{
    readonly ListItemBase owner;
    GameObject go;
    public DisplayObject(ListItemBase owner) { this.owner = owner; }
    public GameObject gameObject => go ??= new GameObject(string.IsNullOrEmpty(owner.name) ? owner.GetType().Name : owner.name, typeof(RectTransform));
    public Transform cachedTransform => gameObject.transform;
    internal bool created => go != null;
    internal void Destroy() { if (go != null) UnityEngine.Object.Destroy(go); go = null; }
}

public class NativeObjectWrapper
{
    public GameObject wrapTarget;
    public NativeObjectWrapper(GameObject target) { wrapTarget = target; }
}

public class MeshBuilder { }
public class UpdateContext { }

public class ListItemBase
{
    public string name = "";
    public object data;
    UiComponent _parent;
    // A child added to an object that has an engine-side object gets one under it (a screen layer's object counts its open screens).
    public UiComponent parent
    {
        get => _parent;
        internal set
        {
            _parent = value;
            if (value?._display?.created == true) displayObject.cachedTransform.SetParent(value.displayObject.cachedTransform, false);
            else if (_display?.created == true) _display.cachedTransform.SetParent(null, false);
        }
    }
    public bool isDisposed { get; private set; }
    public int sortingOrder;
    public float alpha = 1f;
    public float rotation;
    public bool touchable = true;
    public bool grayed;
    public Vector2 pivot;
    protected string _text;
    float _x, _y, _w, _h, _sx = 1f, _sy = 1f;
    bool _visible = true;
    EventListener _onClick;
    DisplayObject _display;

    public EventListener onClick => _onClick ??= new EventListener(this, "onClick");
    public DisplayObject displayObject => _display ??= new DisplayObject(this);

    public float x { get => _x; set => _x = value; }
    public float y { get => _y; set => _y = value; }
    public float width { get => _w; set => _w = value; }
    public float height { get => _h; set => _h = value; }
    public float scaleX { get => _sx; set => _sx = value; }
    public float scaleY { get => _sy; set => _sy = value; }
    public Vector2 scale { get => new Vector2(_sx, _sy); set { _sx = value.x; _sy = value.y; } }
    public Vector2 xy { get => new Vector2(_x, _y); set { _x = value.x; _y = value.y; } }
    public Vector3 position { get => new Vector3(_x, _y, 0); set { _x = value.x; _y = value.y; } }
    public Vector2 size { get => new Vector2(_w, _h); set => SetSize(value.x, value.y); }
    public void SetPosition(float xv, float yv, float zv) { _x = xv; _y = yv; }
    public virtual void SetSize(float wv, float hv, bool ignorePivot = false) { _w = wv; _h = hv; }

    public bool visible { get => _visible; set => _visible = value; }
    public bool enabled { get => !grayed && touchable; set { grayed = !value; touchable = value; } }
    public virtual string text { get => _text; set => _text = value; }
    public virtual string icon { get; set; }

    public UiImage asImage => this as UiImage;
    public AnimBase asGraph => this as AnimBase;

    // Reads the per-instance attributes of a <child> element (see ObjectFactory).
    public virtual void Setup(XmlNode xml)
    {
        name = xml.GetAttribute("name", name);
        _x = xml.GetAttributeFloat("x", _x);
        _y = xml.GetAttributeFloat("y", _y);
        SetSize(xml.GetAttributeFloat("width", _w), xml.GetAttributeFloat("height", _h));
        visible = xml.GetAttributeBool("visible", visible);
        touchable = xml.GetAttributeBool("touchable", touchable);
        grayed = xml.GetAttributeBool("grayed", grayed);
        var t = xml.GetAttribute("text");
        if (t != null) text = t;
    }

    public void AddRelation(ListItemBase target, Dimension type)
    {
        if (target == null) return;
        if (type == Dimension.Width || type == Dimension.Size) width = target.width;
        if (type == Dimension.Height || type == Dimension.Size) height = target.height;
    }

    public Vector2 LocalToGlobal(Vector2 pt)
    {
        for (var o = this; o != null; o = o.parent) pt = new Vector2(o._x + pt.x * o._sx, o._y + pt.y * o._sy);
        return pt;
    }

    public Vector2 GlobalToLocal(Vector2 pt)
    {
        var chain = new List<ListItemBase>();
        for (var o = this; o != null; o = o.parent) chain.Insert(0, o);
        foreach (var o in chain) pt = new Vector2((pt.x - o._x) / (o._sx == 0 ? 1 : o._sx), (pt.y - o._y) / (o._sy == 0 ? 1 : o._sy));
        return pt;
    }

    public Vector2 LocalToRoot(Vector2 pt, AudioSettings root) => LocalToGlobal(pt);

    public TweenHandle TweenFade(float endValue, float duration)
    {
        float from = alpha;
        return TweenHandle.Start(this, duration, t => alpha = from + (endValue - from) * t);
    }

    public TweenHandle TweenMove(Vector2 endValue, float duration)
    {
        var from = xy;
        return TweenHandle.Start(this, duration, t => xy = from + (endValue - from) * t);
    }

    public virtual void Dispose()
    {
        if (isDisposed) return;
        isDisposed = true;
        parent?.RemoveChild(this);
        _display?.Destroy();
    }
}
