using UnityEngine;

/// <summary>
/// A point of a CurvePath with the kind of curve that starts at it and its control points.
/// </summary>
public class CurvePoint
{
    public enum CurveKind
    {
        CRSpline,
        Bezier,
        CubicBezier,
        Straight,
    }

    public Vector3 pos;
    public Vector3 control1;
    public Vector3 control2;
    public CurveKind curveType;
}
