/*
 * Reads a polyline from the attached LineRenderer, reshapes it, copies it into an EdgeCollider2D,
 * and offers static helpers that measure and sample lines. Start flattens low points, scales,
 * simplifies, then stores the positions in linePoints and builds the collider from them, in that
 * order. When attachToPosition is set, Start and Update draw linePoints plus the transform's
 * position, so the stored copy must stay un-offset. The static helpers turn renderers into Vector2
 * lists with toList, which drops z.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Shape : MonoBehaviour {
    public LineRenderer lineRenderer;
    private Vector3[] linePoints;
    public float simplification;
    public Vector2 stretchFactor;
    public bool attachToPosition;
    public float verticalTrim;
    // Start is called before the first frame update
    void Start(){
        lineRenderer = GetComponent<LineRenderer>();
        // Trimming runs before stretching, so verticalTrim is compared against the unscaled
        // heights.
        trimVertical(verticalTrim);
        stretch(stretchFactor);
        lineRenderer.Simplify(simplification);

        // The copy is taken after Simplify, which can change positionCount, so the array length
        // matches the simplified line.
        linePoints = new Vector3[lineRenderer.positionCount];
        lineRenderer.GetPositions(linePoints);
        // The collider gets the local points before any transform position is added.
        generateEdgeCollider();

        if (attachToPosition == true) {
            for (int i = 0; i < lineRenderer.positionCount; i++) {
                lineRenderer.SetPosition(i, linePoints[i] + transform.position);
            }
        }
    }

    private void trimVertical(float tolerance) {
        if (tolerance == 0) {
            return;
        }
            
        for (int i = 0; i < lineRenderer.positionCount; i++) {
            Vector3 vertex = lineRenderer.GetPosition(i);
            // Any vertex below tolerance, negative ones included, is flattened to y = 0; with
            // tolerance 0.5, (2, 0.3) becomes (2, 0), and z is reset to 0.
            if (vertex.y < tolerance) {
                lineRenderer.SetPosition(i, new Vector2(vertex.x, 0));
            }
        }
    }

    private void stretch(Vector2 factor) {
        if (factor.x == 1 && factor.y == 1) {
            return;
        }

        for (int i = 0; i < lineRenderer.positionCount; i++) {
            Vector3 vertex = lineRenderer.GetPosition(i);
            // Each axis is scaled separately and z reset to 0; factor (2, 0.5) turns (2, 3) into
            // (4, 1.5).
            lineRenderer.SetPosition(i, new Vector2(vertex.x * factor.x, vertex.y * factor.y));
        }
    }

    private void generateEdgeCollider() {
        EdgeCollider2D collider = GetComponent<EdgeCollider2D>();
        collider.points = toList(lineRenderer).ToArray();
    }

    // Update is called once per frame
    void Update(){
        if (attachToPosition == true) {
            for (int i = 0; i < lineRenderer.positionCount; i++) {
                // Offsetting the stored copy rather than the current positions keeps the offset
                // from piling up as the object moves.
                lineRenderer.SetPosition(i, linePoints[i] + transform.position);
            }
        }
    }

    #region LINE GEOMETRY

    public LineRenderer flipMe() {
        return flipShape(lineRenderer);
    }

    public void flipThis() {
        // The field is rebound to the renderer on a newly created GameObject, so later calls act
        // on that copy.
        lineRenderer = flipShape(lineRenderer);
    }

    public LineRenderer getLineRenderer() {
        return lineRenderer;
    }

    public static LineRenderer flipShape(LineRenderer lr) {
        List<Vector2> list = toList(lr);
        List<Vector2> newList = new List<Vector2>();

        foreach (var v in list) {
            newList.Add(new Vector2(-v.x, v.y));
        }

        return fromList(newList).GetComponent<LineRenderer>();
    }

    /// <summary>
    /// Averages, over every point of lr1, the distance to the nearest segment of lr2, so swapping
    /// the arguments can change the result; lr1 at (0,1),(2,1) against lr2 from (0,0) to (2,0)
    /// gives 1.
    /// </summary>
    public static float compareLines(LineRenderer lr1, LineRenderer lr2) {
        List<float> list = new List<float>();
        List<Vector2> lr1List = toList(lr1);

        foreach (var point in lr1List) {
            list.Add(distToClosestPoint(point, lr2));
        }

        return average(list);
    }

    private static float average(ICollection<float> col) {
        float sum = 0;
        foreach (float f in col) {
            sum += f;
        }
        // An empty collection gives 0 / 0, which is NaN.
        return sum / col.Count;
    }

    public static float distToClosestPoint(Vector2 point, LineRenderer lr) {
        return distToClosestPoint(point, findClosestSegment(point, lr)[0], findClosestSegment(point, lr)[1]);
    }

    public static float distToClosestPoint(Vector2 point, Vector2 segt1, Vector2 segt2) {
        return Vector2.Distance(point, closestPointInSegment(point, segt1, segt2));
    }

    public static Vector2[] findClosestSegment(Vector2 point, LineRenderer lr) {
        Vector2[] res = new Vector2[2];
        List<Vector2> list = toList(lr);

        float minDist = float.MaxValue;
        // Ties keep the first segment found; with fewer than two points the loop never runs and
        // both entries stay (0, 0).
        for (int i = 0; i < list.Count - 1; i++) {
            float dist = distToClosestPoint(point, list[i], list[i + 1]);
            if (dist < minDist) {
                minDist = dist;
                res[0] = list[i];
                res[1] = list[i + 1];
            }
        }

        return res;
    }

    public static float getYatX(float x, LineRenderer lr) {
        List<Vector2> list = toList(lr);
        // Interpolated on the first segment whose x range holds x; 0 where none does.
        for (int i = 0; i < list.Count - 1; i++) {
            Vector2 a = list[i];
            Vector2 b = list[i + 1];
            if ((a.x <= x && x <= b.x) || (b.x <= x && x <= a.x)) {
                // On a segment from (0,0) to (2,4), x = 1 gives 0 + 1 * 4 / 2 = 2; a vertical
                // segment returns its first y.
                return a.x == b.x ? a.y : a.y + (x - a.x) * (b.y - a.y) / (b.x - a.x);
            }
        }
        return 0;
    }

    public static Vector2 closestPointInSegment(Vector2 point, Vector2 segt1, Vector2 segt2) {
        // code based on http://stackoverflow.com/a/1501725

        float lengthX = segt2.x - segt1.x;
        float lengthY = segt2.y - segt1.y;

        // A zero-length segment would make the divisor below 0.
        if (lengthX == 0 && lengthY == 0) {
            return segt1;
        }

        // u is the projection of point along the segment as a fraction of its length; for
        // (0,0)-(4,0) and point (1,3), u = 4 / 16 = 0.25, giving (1, 0), while values outside 0..1
        // clamp to an end.
        float u = ((point.x - segt1.x) * lengthX + (point.y - segt1.y) * lengthY) / (lengthX * lengthX + lengthY * lengthY);
        Vector2 point2;

        if (u < 0){
            point2 = segt1;
        } else if (u > 1) {
            point2 = segt2;
        } else {
            point2 = new Vector2(segt1.x + (u * lengthX), segt1.y + (u * lengthY));
        }

        return point2;
    }

    #endregion

    #region TOOLS

    private void debugList(List<Vector2> list) {
        Debug.Log("List contains " + list.Count + " objects.");
        foreach(var v in list) {
            Debug.Log(v.ToString());
        }
        Debug.Log("---------");
    }

    // Create a new line renderer from the supplied list
    private static GameObject fromList(List<Vector2> list) {
        GameObject myLine = new GameObject("newLine");
        LineRenderer lr = (LineRenderer)myLine.AddComponent(typeof(LineRenderer));
        lr.positionCount = list.Count;
        lr.widthMultiplier = 0.2f;
        for(int i = 0; i < list.Count; i++) {
            lr.SetPosition(i, list[i]);
        }
        return myLine;
    }

    // Extract a list with all points from the given line renderer
    private static List<Vector2> toList(LineRenderer lr) {
        Vector3[] points3 = new Vector3[lr.positionCount];
        lr.GetPositions(points3);

        List<Vector2> points2 = new List<Vector2>();
        foreach(var v in points3) {
            points2.Add(v);
        }

        return points2;
    }

    //small function v1
    private List<Vector2> addAveragePoints(List<Vector2> original, int num) {

        // Recursion stops when num runs out or a list has two or fewer points.
        if (num <= 0 || original.Count <= 2) {
            return original;
        } else {
            num--;
        }

        Vector2 middle = (original[(original.Count / 2) - 1] + original[original.Count / 2]) / 2;

        // The midpoint of the two centre points is inserted into the caller's list, which is then
        // split after it and both halves refined one level less; four points with num 1 give left
        // indices 0 to 2, right 3 to 4, five points in all.
        original.Insert(original.Count / 2, middle);
        List<Vector2> left = original.GetRange(0, original.IndexOf(middle)+1);
        List<Vector2> right = original.GetRange(original.IndexOf(middle)+1, original.Count / 2);

        left = addAveragePoints(left, num);
        right = addAveragePoints(right, num);

        List<Vector2> final = new List<Vector2>(left);
        final.AddRange(right);

        return final;
    }
    #endregion
}
