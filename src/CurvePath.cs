using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// Data container and utility class for creating and computing splines. The class stores a list of curves, where
/// each curve can be a line, a quadratic Bezier curve, a cubic Bezier curve or a Catmull-Rom spline. Position of a given
/// point on the path is exposed via a public interface.
/// </summary>
public class CurvePath {
    // This list contains the description of each curve segment.
    protected List<CurveSegment> segments;

    // Control points of all curve segments, stored consecutively. Each segment refers to its own range in this list.
    protected List<Vector3> controlPoints;

    // Used for caching the length of the spline.
    protected float accumulatedLength;

    public CurvePath () {
        segments = new List<CurveSegment> ();
        controlPoints = new List<Vector3> ();
    }

    /// <summary>
    /// Get a number of points in a given segment between t0 and t1. If a list for storing interval values is given, it is updated as well.
    /// </summary>
    /// <param name="segmentIndex">Index of the segment in the spline.</param>
    /// <param name="t0">Start of interval.</param>
    /// <param name="t1">End of interval.</param>
    /// <param name="points">Data structure holding points.</param>
    /// <param name="ts">Optional list to be populated with interpolation values corresponding to points.</param>
    /// <param name="pointDensity">Optional value defining density of points.</param>
    public void GetPointsInSegment (int segmentIndex, float t0, float t1, List<Vector3> points, List<float> ts = null,
        float pointDensity = 0.1f) {

        // Create new list if no destination list is provided.
        if (points == null) {
            // A list created here is local and is discarded on return, so callers must pass a list
            // to receive points.
            points = new List<Vector3> ();
        }

        // Add start value in interval to t-list.
        if (ts != null) {
            // For straight segments ts gets only t0 and t1, matching the two points added.
            ts.Add (t0);
        }

        CurveSegment seg = segments[segmentIndex];
        if (seg.type == CurvePoint.CurveKind.Straight) {
            // Straight segment, only add two points.
            points.Add (Vector3.Lerp (controlPoints[seg.ptStart], controlPoints[seg.ptStart + 1], t0));
            points.Add (Vector3.Lerp (controlPoints[seg.ptStart], controlPoints[seg.ptStart + 1], t1));
        } else if (seg.type == CurvePoint.CurveKind.Bezier || seg.type == CurvePoint.CurveKind.CubicBezier) {
            // Bezier segment, add two points and points in-between if missing details.
            points.Add (InterpolateCubic (seg.ptStart, seg.ptCount, t0));
            // Sample count is length * density, capped at 50. Example: length 120 at density 0.1
            // gives 12 steps. A value of 0 gives 0/0 = NaN for t, which fails both comparisons, so
            // only the two end points are added.
            int points_ = (int) Mathf.Min (seg.length * pointDensity, 50);
            for (int j = 0; j <= points_; j++) {
                // Add value if within interval interior.
                float t = (float) j / (float) points_;
                // The strict bounds keep t0 and t1 out of the interior samples, because they are
                // added explicitly before and after the loop.
                if (t > t0 && t < t1) {
                    points.Add (InterpolateCubic (seg.ptStart, seg.ptCount, t));
                    if (ts != null) {
                        ts.Add (t);
                    }
                }
            }
            points.Add (InterpolateCubic (seg.ptStart, seg.ptCount, t1));
        } else {
            // Catmull-Rom segment, add two points and points in-between if missing details.
            points.Add (InterpolateCR (seg.ptStart, seg.ptCount, t0));
            int points_ = (int) Mathf.Min (seg.length * pointDensity, 50);
            for (int j = 0; j <= points_; j++) {
                // Add value if within interval interior.
                float t = (float) j / (float) points_;
                if (t > t0 && t < t1) {
                    points.Add (InterpolateCR (seg.ptStart, seg.ptCount, t));
                    if (ts != null) {
                        ts.Add (t);
                    }
                }
            }
            points.Add (InterpolateCR (seg.ptStart, seg.ptCount, t1));
        }

        // Add end value in interval to t-list.
        if (ts != null) {
            ts.Add (t1);
        }
    }

    /// <summary>
    /// Get arc length of a given segment.
    /// </summary>
    /// <param name="segmentIndex">Index for path segment.</param>
    public float GetSegmentLength (int segmentIndex) {
        return segments[segmentIndex].length;
    }

    /// <summary>
    /// Bezier interpolation. Uses three or four points in positional list to describe a curve.
    /// </summary>
    /// <param name="start">Start point.</param>
    /// <param name="stride">Number of points.</param>
    /// <param name="t">Interpolation value (percentage).</param>
    private Vector3 InterpolateCubic (int start, int stride, float t) {
        float t2 = (1f - t);

        Vector3 A = controlPoints[start];
        Vector3 B = controlPoints[start + 1];
        Vector3 C = controlPoints[start + 2];

        if (stride == 4) {
            Vector3 D = controlPoints[start + 3];
            // Control points are stored as start, end, then handles, so B is the end point and C,
            // D are the handles; swapping the storage order in Create changes the curve.
            return (t2 * t2 * t2 * A) + (3f * t2 * t2 * t * C) + (3f * t2 * t * t * D) + (t * t * t * B);
        } else {
            return (t2 * t2 * A) + (2f * t2 * t * C) + (t * t * B);
        }
    }

    /// <summary>
    /// Catmull-Rom spline interpolation.
    /// </summary>
    /// <param name="start">Start point.</param>
    /// <param name="stride">Number of points.</param>
    /// <param name="t">Interpolation value (percentage).</param>
    private Vector3 InterpolateCR (int start, int stride, float t) {
        // Each Catmull-Rom span uses four consecutive points, and a segment of stride points has
        // stride - 3 spans, but t is scaled by stride - 4. Example: stride 7 gives spans at
        // offsets 0..3, and t in [0, 1) reaches offsets 0..2 only.
        int pos = Mathf.FloorToInt (t * (stride - 4)) + start;

        Vector3 result = new Vector3 ();

        Vector3 p0 = controlPoints[pos];
        Vector3 p1 = controlPoints[pos + 1];
        Vector3 p2 = controlPoints[pos + 2];
        Vector3 p3 = controlPoints[pos + 3];

        // At t == 1 Repeat would wrap to 0, so the local value is forced to 1 to land on the end
        // of the last reached span instead of its start.
        float t2 = (t == 1) ? 1 : Mathf.Repeat (t * (stride - 4), 1);

        float q1 = (((-t2 + 2.0f) * t2) - 1.0f) * t2 * 0.5f;
        float q2 = (((3.0f * t2 - 5.0f) * t2) * t2 + 2.0f) * 0.5f;
        float q3 = (((-3.0f * t2 + 4.0f) * t2) + 1.0f) * t2 * 0.5f;
        float q4 = ((t2 - 1.0f) * t2) * t2 * 0.5f;

        result.x = p0.x * q1 + p1.x * q2 + p2.x * q3 + p3.x * q4;
        result.y = p0.y * q1 + p1.y * q2 + p2.y * q3 + p3.y * q4;
        result.z = p0.z * q1 + p1.z * q2 + p2.z * q3 + p3.z * q4;

        return result;
    }

    /// <summary>
    /// Create the spline from three points.
    /// </summary>
    /// <param name="pt1">First point specifying the curve on path.</param>
    /// <param name="pt2">Second point specifying the curve on path.</param>
    /// <param name="pt3">Third point specifying the curve on path.</param>
    public void Create (CurvePoint pt1, CurvePoint pt2, CurvePoint pt3) {
        // Clear cached data.
        workingPts.Clear ();

        workingPts.Add (pt1);
        workingPts.Add (pt2);
        workingPts.Add (pt3);
        Create (workingPts);
    }

    /// <summary>
    /// Create the spline from two points.
    /// </summary>
    /// <param name="pt1">First point specifying the curve on path.</param>
    /// <param name="pt2">Second point specifying the curve on path.</param>
    public void Create (CurvePoint pt1, CurvePoint pt2) {
        // Clear cached data.
        workingPts.Clear ();

        workingPts.Add (pt1);
        workingPts.Add (pt2);
        Create (workingPts);
    }

    /// <summary>
    /// Create the spline from four points.
    /// </summary>
    /// <param name="pt1">First point specifying the curve on path.</param>
    /// <param name="pt2">Second point specifying the curve on path.</param>
    /// <param name="pt3">Third point specifying the curve on path.</param>
    /// <param name="pt4">Fourth point specifying the curve on path.</param>
    public void Create (CurvePoint pt1, CurvePoint pt2, CurvePoint pt3, CurvePoint pt4) {
        // Clear cached data.
        workingPts.Clear ();

        workingPts.Add (pt1);
        workingPts.Add (pt2);
        workingPts.Add (pt3);
        workingPts.Add (pt4);
        Create (workingPts);
    }

    /// <summary>
    /// Create Catmull-Rom spline segment. Computes boundary control values for first and last segment in Catmull-Rom list.
    /// </summary>
    private void FinalizeSegmentCRSpline () {
        int stride = positions.Count;

        // Constrain first and last curves in the Catmull-Rom list.
        positions.Insert (0, positions[0]);
        // positions[stride] is the last original point after the insert at index 0 shifted
        // everything by one.
        positions.Add (positions[stride]);
        positions.Add (positions[stride]);
        stride += 3;

        CurveSegment seg = new CurveSegment ();
        seg.type = CurvePoint.CurveKind.CRSpline;
        // ptStart must be read before AddRange, because it is the offset where this segment's
        // points begin.
        seg.ptStart = controlPoints.Count;
        seg.ptCount = stride;
        controlPoints.AddRange (positions);

        seg.length = 0f;
        // Length is the sum of straight chords between padded points, so it underestimates the
        // curved length; GetPointAt and the sample count depend on this value.
        for (int j = 1; j < stride; j++) {
            seg.length += Vector3.Distance (positions[j - 1], positions[j]);
        }
        // Save segment.
        accumulatedLength += seg.length;
        segments.Add (seg);

        // Clear cached list of points.
        positions.Clear ();
    }

    /// <summary>
    /// Add representative points to one rendered list. Adds end points and points between, scaled by supplied value.
    /// </summary>
    /// <param name="points">Complete list of representative points.</param>
    /// <param name="pointDensity">Density of points.</param>
    public void GetAllPoints (List<Vector3> points, float pointDensity = 0.1f) {

        int n = segments.Count;

        // For each segment, collect interval points.
        for (int i = 0; i < n; i++) {
            // Adjacent segments share an end point, so the combined list repeats each joining
            // point.
            GetPointsInSegment (i, 0, 1f, points, null, pointDensity);
        }
    }

    /// <summary>
    /// Set the current spline from a set of points. Consecutive Catmull-Rom points are joined into one segment,
    /// every other point starts a segment of its own type towards the next point.
    /// </summary>
    /// <param name="points">Origin path points.</param>
    public void Create (IEnumerable<CurvePoint> points) {

        // Clear cached data.
        segments.Clear ();
        controlPoints.Clear ();
        positions.Clear ();
        accumulatedLength = 0;

        // Data for current segment.
        CurvePoint current = null, next;

        using (IEnumerator<CurvePoint> enumerator = points.GetEnumerator ()) {

            if (!enumerator.MoveNext ())
                return;

            // Add initial point if Catmull-Rom.
            current = enumerator.Current;
            if (current.curveType == CurvePoint.CurveKind.CRSpline) {
                positions.Add (current.pos);
            }

            while (enumerator.MoveNext ()) {

                // Get current segment, initialize segment if valid.
                next = enumerator.Current;
                // A point's own type decides the segment from it to the next point; the last
                // point's type only matters when it is a Catmull-Rom point.
                if (current.curveType != CurvePoint.CurveKind.CRSpline) {
                    CurveSegment seg = new CurveSegment ();
                    seg.type = current.curveType;
                    seg.ptStart = controlPoints.Count;

                    // Enter points by segment type.
                    if (current.curveType == CurvePoint.CurveKind.Straight) {

                        // Linear
                        seg.ptCount = 2;
                        controlPoints.Add (current.pos);
                        controlPoints.Add (next.pos);

                    } else if (current.curveType == CurvePoint.CurveKind.Bezier) {

                        // Quadratic Bezier
                        seg.ptCount = 3;
                        controlPoints.Add (current.pos);
                        controlPoints.Add (next.pos);
                        controlPoints.Add (current.control1);

                    } else if (current.curveType == CurvePoint.CurveKind.CubicBezier) {

                        // Bezier
                        seg.ptCount = 4;
                        controlPoints.Add (current.pos);
                        controlPoints.Add (next.pos);
                        controlPoints.Add (current.control1);
                        controlPoints.Add (current.control2);
                    }

                    // Bezier segments also use the chord from pos to pos as their length, ignoring
                    // the handles, so GetPointAt moves at a speed that is not uniform along curved
                    // stretches.
                    seg.length = Vector3.Distance (current.pos, next.pos);
                    accumulatedLength += seg.length;
                    segments.Add (seg);
                }

                // Add point for next and finalize current Catmull-Rom segment if needed.
                if (next.curveType != CurvePoint.CurveKind.CRSpline) {
                    // A non-Catmull-Rom point ends a running Catmull-Rom run and is also used as
                    // its last point, so the run joins onto the following segment.
                    if (positions.Count > 0) {
                        positions.Add (next.pos);
                        FinalizeSegmentCRSpline ();
                    }
                } else {
                    positions.Add (next.pos);
                }

                // Increase counters.
                current = next;
            }
        }

        // Finalize Catmull-Rom segment if still unfinished after for loop.
        if (positions.Count > 1) {
            FinalizeSegmentCRSpline ();
        }

    }

    // Cached list of points for use with the Create() functions.
    static List<CurvePoint> workingPts = new List<CurvePoint> ();

    // Cached list of points for use with the FinalizeSegmentCRSpline function.
    static List<Vector3> positions = new List<Vector3> ();
    /// <summary>
    /// The length of the spline.
    /// </summary>
    public float TotalLength {
        get { return accumulatedLength; }
    }

    /// <summary>
    /// Number of curves in this spline.
    /// </summary>
    public int SegmentCount {
        get { return segments.Count; }
    }

    /// <summary>
    /// Clear all data in this spline.
    /// </summary>
    public void Clear () {
        // accumulatedLength is left as it was, so TotalLength keeps the old value until the next
        // Create.
        segments.Clear ();
        controlPoints.Clear ();
    }

    /// <summary>
    /// Returns the point at the percentage specified, 0 is beginning, 1 is end.
    /// </summary>
    /// <param name="t">Percentage indicating how far along the path to interpolate.</param>
    /// <returns>
    /// The point at percentage t on path.
    /// </returns>
    public Vector3 GetPointAt (float t) {
        // Clamp interval value to [0, 1].
        t = Mathf.Clamp01 (t);

        int count = segments.Count;

        // Zero segments, return zero vector.
        if (count == 0)
            return Vector3.zero;

        // Optimize t = 1, only compute end point of last segment.
        CurveSegment segment;
        if (t == 1.0f) {
            // t == 1 is handled apart from the search loop, because there distance would reach
            // exactly 0 after the last segment and never go below it, leaving pos at zero.
            segment = segments[count - 1];
            if (segment.type == CurvePoint.CurveKind.Straight) {
                return Vector3.Lerp (controlPoints[segment.ptStart], controlPoints[segment.ptStart + 1], t);
            } else if (segment.type == CurvePoint.CurveKind.Bezier || segment.type == CurvePoint.CurveKind.CubicBezier) {
                return InterpolateCubic (segment.ptStart, segment.ptCount, t);
            } else {
                return InterpolateCR (segment.ptStart, segment.ptCount, t);
            }
        } else {
            // Find approximate distance from t by using spline length.
            float distance = t * accumulatedLength;

            // Rewind and find corresponding segment.
            Vector3 pos = new Vector3 ();
            for (int i = 0; i < count; i++) {
                segment = segments[i];
                distance -= segment.length;

                // Compute position by matching segment length or type.
                if (distance < 0f) {
                    // distance is negative by how far the target lies before this segment's end.
                    // Example: length 10 and distance -3 give a local t of 0.7.
                    t = 1 + (distance / segment.length);

                    if (segment.type == CurvePoint.CurveKind.Straight) {
                        pos = Vector3.Lerp (controlPoints[segment.ptStart], controlPoints[segment.ptStart + 1], t);
                        break;
                    } else if (segment.type == CurvePoint.CurveKind.Bezier || segment.type == CurvePoint.CurveKind.CubicBezier) {
                        pos = InterpolateCubic (segment.ptStart, segment.ptCount, t);
                        break;
                    } else {
                        pos = InterpolateCR (segment.ptStart, segment.ptCount, t);
                        break;
                    }
                }
            }

            // If every segment has length 0, no segment is matched and the zero vector is
            // returned.
            return pos;
        }
    }

    // Inner struct describing a curve segment.
    protected struct CurveSegment {
        // The type of curve.
        public CurvePoint.CurveKind type;
        // Used for caching the length of the segment.
        public float length;
        // Start point in the control point list of the curve segment.
        public int ptStart;
        // Number of points of this curve.
        public int ptCount;
    }
}
