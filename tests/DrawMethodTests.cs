/*
 * Runs the plug-in's single draw action against the stub's in-memory object table. It then checks
 * that exactly one object is left, that its first point was turned and moved as the parameters
 * ask, that every string and number parameter is attached as extended data, and that it has the
 * requested colour.
 */
using System.Collections.Generic;
using MainFormWithIterface;
using Mrx.Plugin;
using Xunit;

public class DrawMethodTests
{
    [Fact]
    public void DrawsTheRotatedMovedColouredUnionWithItsParameters()
    {
        IDrawMethod plugin = new DrawMethod_UT_Y_NCQM_D_0.DrawMethod_UT_Y_NCQM_D_0();
        var (names, draw) = plugin.DrawMethod();
        Assert.Equal(new[] { "UT_Y_NCQM_D_0" }, names);
        var s = new Dictionary<string, string> { ["color"] = "Red", ["layer"] = "walls" };
        var d = new Dictionary<string, double>
        {
            ["NCQMH1"] = 3, ["NCQMH2"] = 4, ["CQL"] = 5, ["NCQMW1"] = 1, ["NCQMW2"] = 2, ["TMH1"] = 1, ["BP"] = 2,
            ["P"] = 0, ["W"] = 10, ["a"] = 90, ["x"] = 100, ["y"] = 200, ["z"] = 300, ["北偏角"] = 90,
        };
        // Objects is static and shared by every draw, so it is emptied first to keep Assert.Single
        // from counting objects left by earlier runs.
        CCreateObject.Objects.Clear();

        draw(s, d, new List<ulong>());

        // Only one object remains because the stub's BoolUnion removes the objects it merges.
        CadObject union = Assert.Single(CCreateObject.Objects).Value;
        // a = 90 and P = 0 drop the tilt terms: the first polyline's first point is
        // (NCQMW1 + NCQMW2 + NCQMH2 / BP, 0, -TMH1 + 0.001) = (5, 0, -0.999),
        // turned 90 degrees about Z to (0, 5, -0.999), then moved by (100, 200, 300)
        Point first = union.Points[0];
        Assert.Equal(100, first.X, 9);
        Assert.Equal(205, first.Y, 9);
        Assert.Equal(299.001, first.Z, 9);
        foreach (var entry in s) Assert.Equal(entry.Value, union.XData[entry.Key]);
        // Numbers are expected as their default double.ToString text, so 90 must appear as "90".
        foreach (var entry in d) Assert.Equal(entry.Value.ToString(), union.XData[entry.Key]);
        // The colour name "Red" is expected to arrive as the triple (255, 0, 0).
        Assert.Equal((255, 0, 0), union.Color);
    }
}
