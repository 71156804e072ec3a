/*
 * Contract for a filter that decides a hit from a rectangle and a local point.
 */
using UnityEngine;

public interface IHitTestFilter
{
    bool HitTest(Rect contentRect, Vector2 localPoint);
}
