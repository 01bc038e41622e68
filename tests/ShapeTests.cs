/*
 * Calls Shape's static distance and lookup helpers on lines built in code, and checks that
 * flipping mirrors a line across x = 0 without changing the line it came from.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 10: Shape's line helpers, called as another script would call them.</summary>
public class ShapeTests : Play
{
    /// <summary>
    /// Takes flat x, y pairs and sets z to 0; an odd last value is dropped by the integer division.
    /// </summary>
    static LineRenderer Line(params float[] xy)
    {
        LineRenderer line = new GameObject("line").AddComponent<LineRenderer>();
        line.positionCount = xy.Length / 2;
        for (int i = 0; i < line.positionCount; i++)
            line.SetPosition(i, new Vector3(xy[2 * i], xy[2 * i + 1], 0));
        return line;
    }

    static Vector3[] Points(LineRenderer line)
    {
        Vector3[] points = new Vector3[line.positionCount];
        line.GetPositions(points);
        return points;
    }

    [Fact]
    public void DistanceHelpersMeasureToTheNearestSegment()
    {
        LineRenderer corner = Line(0, 0, 2, 0, 2, 2);

        Assert.Equal(new Vector2(1, 0), Shape.closestPointInSegment(new Vector2(1, 1), new Vector2(0, 0), new Vector2(2, 0)));
        Assert.Equal(new Vector2(0, 0), Shape.closestPointInSegment(new Vector2(-1, 1), new Vector2(0, 0), new Vector2(2, 0)));
        // From (3, 1) the first segment is √2 away at (2, 0) and the second only 1 away at (2, 1),
        // so the second is returned.
        Assert.Equal(new[] { new Vector2(2, 0), new Vector2(2, 2) }, Shape.findClosestSegment(new Vector2(3, 1), corner));
        Assert.Equal(1, Shape.distToClosestPoint(new Vector2(3, 1), corner), 4);
        // The first line's points lie 1, 0 and 3 from the second line, and their mean is 4/3.
        Assert.Equal(4f / 3, Shape.compareLines(Line(0, 1, 1, 0, 2, 3), Line(0, 0, 2, 0)), 4);
    }

    [Fact]
    public void FlipMirrorsAClosedLineIntoANewLine()
    {
        LineRenderer triangle = Line(1, 1, 2, 1, 2, 2, 1, 1);
        Shape shape = triangle.gameObject.AddComponent<Shape>();
        shape.lineRenderer = triangle;
        Vector3[] mirrored = { new Vector3(-1, 1, 0), new Vector3(-2, 1, 0), new Vector3(-2, 2, 0), new Vector3(-1, 1, 0) };

        Assert.Equal(mirrored, Points(shape.flipMe()));
        Assert.Equal(Points(Line(1, 1, 2, 1, 2, 2, 1, 1)), Points(triangle));
        // flipThis swaps in a different renderer that holds the mirrored points.
        shape.flipThis();
        Assert.NotSame(triangle, shape.getLineRenderer());
        Assert.Equal(mirrored, Points(shape.getLineRenderer()));
    }

    [Fact]
    public void GetYatXInterpolatesOnTheFirstSegmentThatHoldsX()
    {
        LineRenderer peak = Line(0, 0, 2, 2, 4, 0, 3, 5);

        // x = 3 lies on (2, 2)–(4, 0), giving 1, and on (4, 0)–(3, 5), giving 2.5; the first
        // segment's value is expected, and x = 5, outside every segment, gives 0.
        Assert.Equal(new[] { 1f, 2f, 1f, 0f }, new[] { 1f, 2f, 3f, 5f }.Select(x => Shape.getYatX(x, peak)));
    }
}
