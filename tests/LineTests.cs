/*
 * Runs Line against the stub GL, which only records the mode, the last colour and each vertex,
 * then checks those records.
 */
using ContinuousLine;
using UnityEngine;
using Xunit;

public class LineTests
{
    static readonly Color Red = new(1, 0, 0, 1);
    static readonly List<Vector2> Corner = new() { new(0, 0), new(10, 0), new(10, 10) };
    /// <summary>
    /// xUnit makes a new instance per test, so the static vertex list is emptied before each test.
    /// </summary>
    public LineTests() => GL.Vertices.Clear();

    [Fact]
    public void MaterialIsMadeHiddenOnce()
    {
        Material material = null;
        Line.AssignLineMaterial(ref material);
        var first = material;
        Line.AssignLineMaterial(ref material);
        Assert.Same(first, material);
        Assert.Equal((HideFlags.HideAndDontSave, HideFlags.HideAndDontSave), (material.hideFlags, material.shader.hideFlags));
    }

    [Fact]
    public void ThinLineJoinsEachPointToTheNext()
    {
        new Line(Corner, Red, 1).Draw();
        Assert.Equal((GL.LINES, Red), (GL.Mode, GL.LastColor));
        // Width 1 gives one segment per neighbouring pair, all at z 0.
        Assert.Equal(new[] { (0f, 0f, 0f), (10f, 0f, 0f), (10f, 0f, 0f), (10f, 10f, 0f) }, GL.Vertices);
    }

    [Fact]
    public void WideLineReachesHalfTheWidth()
    {
        // Width 3: 8 steps of 3 vertices a point and 6 a pair.
        new Line(Corner, Red, 3).Draw();
        // Corner has 3 points and 2 pairs, so 8 × (9 + 12) = 168 vertices.
        Assert.Equal((GL.TRIANGLES, Red, 8 * (3 * 3 + 2 * 6)), (GL.Mode, GL.LastColor, GL.Vertices.Count));
        Assert.Equal(1.5, GL.Vertices.Max(v => Corner.Min(p => float.Hypot(v.x - p.x, v.y - p.y))), 4);
    }

    [Fact]
    public void ClearedLineDrawsNothing()
    {
        // This is a copy, so ClearPoints leaves the shared Corner list intact.
        var line = new Line(new(Corner), Red, 3);
        line.ClearPoints();
        line.Draw();
        Assert.Empty(GL.Vertices);
    }
}
