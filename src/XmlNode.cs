/*
 * ElementList wraps a List<XmlNode> and offers several aliases that behave the same for adding,
 * clearing, removing by name, finding the first node by name and filtering by name. The filter
 * methods share one static scratch list across all instances. They fill it, then either return
 * this same ElementList when every node matched or hand the filled list to a new ElementList and
 * allocate a fresh buffer. ElementEnumerator walks the wrapped list by index, optionally skipping
 * nodes whose name differs from a selector, and can remove the current node without breaking the
 * walk.
 */
using System.Collections.Generic;
using UnityEngine;

public class ElementList
{
    /// <summary>
    /// Held by reference, so changes made through this wrapper are visible to anything else holding
    /// the same list.
    /// </summary>
    public List<XmlNode> rawList;

    public void Add(XmlNode xml)
    {
        rawList.Add(xml);
    }

    public XmlNode this[int index]
    {
        get
        {
            return rawList[index];
        }
    }

    public void RemoveByName(string selector)
    {
        rawList.RemoveAll(x => x.name == selector);
    }

    public ElementList.ElementEnumerator Enumerate()
    {
        return new ElementList.ElementEnumerator(rawList, null);
    }

    /// <summary>
    /// Scratch buffer reused by Filter, FilterByName and FilterNamed; because it is static, each
    /// filter call assumes no other filter call on any instance is running at the same time.
    /// </summary>
    static List<XmlNode> _tmpList = new List<XmlNode>();

    public ElementList FilterByName(string selector)
    {
        bool sameAll = true;
        _tmpList.Clear();
        int cnt = rawList.Count;
        for (int i = 0; i < cnt; i++)
        {
            XmlNode child = rawList[i];
            if (child.name == selector) _tmpList.Add(child);
            else sameAll = false;
        }

        // An empty list, or one where every name equals selector, comes back as this same instance
        // rather than a copy, so later changes to the result also change the original.
        if (sameAll) return this;

        ElementList list = new ElementList(_tmpList);
        // The new ElementList now owns the filled buffer, so a fresh buffer is made; otherwise the
        // next filter call would clear the returned list's contents.
        _tmpList = new List<XmlNode>();
        return list;
    }

    public void Clear()
    {
        rawList.Clear();
    }

    public void RemoveAll(string selector)
    {
        rawList.RemoveAll(x => x.name == selector);
    }

    /// <summary>
    /// Linear scan that returns the first node whose name equals selector by ordinal string
    /// equality, or null when nothing matches or the list is empty.
    /// </summary>
    public XmlNode Find(string selector)
    {
        int cnt = rawList.Count;
        for (int i = 0; i < cnt; i++)
        {
            XmlNode child = rawList[i];
            if (child.name == selector)
                return child;
        }
        return null;
    }

    public int Count { get { return rawList.Count; } }

    public void ClearItems()
    {
        rawList.Clear();
    }

    public ElementList Filter(string selector)
    {
        bool sameAll = true;
        _tmpList.Clear();
        int cnt = rawList.Count;
        for (int i = 0; i < cnt; i++)
        {
            XmlNode child = rawList[i];
            if (child.name == selector)
                _tmpList.Add(child);
            else
                sameAll = false;
        }

        if (sameAll)
            return this;

        ElementList list = new ElementList(_tmpList);
        _tmpList = new List<XmlNode>();
        return list;
    }

    public ElementList.ElementEnumerator GetEnumerator(string selector)
    {
        return new ElementList.ElementEnumerator(rawList, selector);
    }

    public void AddChild(XmlNode xml)
    {
        rawList.Add(xml);
    }

    public XmlNode FindByName(string selector)
    {
        int cnt = rawList.Count;
        for (int i = 0; i < cnt; i++)
        {
            XmlNode child = rawList[i];
            if (child.name == selector)
                return child;
        }
        return null;
    }

    public void AddElement(XmlNode xml)
    {
        rawList.Add(xml);
    }

    public void RemoveNamed(string selector)
    {
        rawList.RemoveAll(x => x.name == selector);
    }

    /// <summary>
    /// Keeps the given list itself, not a copy; if the list is null, later calls such as Count or
    /// Add throw NullReferenceException.
    /// </summary>
    public ElementList(List<XmlNode> list)
    {
        rawList = list;
    }

    public void ClearChildren()
    {
        rawList.Clear();
    }

    public XmlNode FindFirstByName(string selector)
    {
        int cnt = rawList.Count;
        for (int i = 0; i < cnt; i++)
        {
            XmlNode child = rawList[i];
            if (child.name == selector)
                return child;
        }
        return null;
    }
    public ElementList()
    {
        rawList = new List<XmlNode>();
    }

    public ElementList FilterNamed(string selector)
    {
        bool sameAll = true;
        _tmpList.Clear();
        int cnt = rawList.Count;
        for (int i = 0; i < cnt; i++)
        {
            XmlNode child = rawList[i];
            if (child.name == selector) _tmpList.Add(child);
            else sameAll = false;
        }

        if (sameAll) return this;

        ElementList list = new ElementList(_tmpList);
        _tmpList = new List<XmlNode>();
        return list;
    }

    public void AddItem(XmlNode xml)
    {
        rawList.Add(xml);
    }

    public XmlNode FindChild(string selector)
    {
        int cnt = rawList.Count;
        for (int i = 0; i < cnt; i++)
        {
            XmlNode child = rawList[i];
            if (child.name == selector)
                return child;
        }
        return null;
    }

    public XmlNode LookupByName(string selector)
    {
        int cnt = rawList.Count;
        for (int i = 0; i < cnt; i++)
        {
            XmlNode child = rawList[i];
            if (child.name == selector)
                return child;
        }
        return null;
    }

    public void RemoveAllItems()
    {
        rawList.Clear();
    }

    public ElementList.ElementEnumerator GetEnumerator()
    {
        return new ElementList.ElementEnumerator(rawList, null);
    }

/// <summary>
/// Index-based walker over a List&lt;XmlNode&gt;. Because it is a struct, each copy keeps its own
/// position while sharing the same list. A null selector matches every node.
/// </summary>
public struct ElementEnumerator
    {
        List<XmlNode> _source;
        string _selector;
        int _index;
        /// <summary>
        /// Captured once at construction and changed only by the remove methods, so nodes added to
        /// the list during a walk are not visited; a null source gives 0 and the walk ends at once.
        /// </summary>
        int _total;
        XmlNode _current;
        public ElementEnumerator(List<XmlNode> list, string selector)
        {
            _source = list;
            _selector = selector;
            _index = -1;
            _total = _source != null ? _source.Count : 0;
            _current = null;
        }

        public bool TryAdvance()
        {
            // Pre-increments from -1, so the first call examines index 0. It keeps skipping nodes
            // that do not match and returns false once _index reaches _total, leaving _current at
            // the last node it examined.
            while (++_index < _total)
            {
                _current = _source[_index];
                if (_selector == null || _current.name == _selector)
                    return true;
            }
            return false;
        }

        public void RemoveCurrent()
        {
            // Stepping _index and _total back by one makes the next advance land on the node that
            // shifted into the freed slot. For [a,b,c] with b current at index 1, removal leaves
            // [a,c] with _index 0 and _total 2, and the next advance reads c at index 1. Calling
            // this before any advance passes -1 to RemoveAt, which throws.
            _source.RemoveAt(_index);
            _total--;
            _index--;
        }

        public void Erase()
        {
            _source.RemoveAt(_index);
            _total--;
            _index--;
        }

        public void Reset()
        {
            // Only rewinds the position; _current keeps its last node until the next advance.
            _index = -1;
        }

        public bool TryAdvanceNext()
        {
            while (++_index < _total)
            {
                _current = _source[_index];
                if (_selector == null || _current.name == _selector)
                    return true;
            }
            return false;
        }

        public bool MoveNext()
        {
            while (++_index < _total)
            {
                _current = _source[_index];
                if (_selector == null || _current.name == _selector)
                    return true;
            }
            return false;
        }

        public XmlNode Current { get { return _current; } }

        public void RewindPosition()
        {
            _index = -1;
        }

        public bool SeekNextMatch()
        {
            while (++_index < _total)
            {
                _current = _source[_index];
                if (_selector == null || _current.name == _selector)
                    return true;
            }
            return false;
        }

        public void RemoveCurrentEntry()
        {
            _source.RemoveAt(_index);
            _total--;
            _index--;
        }
    }
}
