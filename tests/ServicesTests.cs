/*
 * Checks LoadDrawing against a small ASCII DXF in a temporary file: summary dates and description,
 * numbers appended in model space, and defaults for a missing file.
 */
#:package xunit.v3@3.2.2
#:project ../src
using BrileLin;
using Xunit;

public class LoadDrawingTests
{
    // Values tell their places apart; one of two viewports is "*Active".
    static string Write(int tilemode)
    {
        string path = Path.GetTempFileName();
        // Splitting on '|' gives alternating group-code and value lines; 2451545.5 is half a day
        // past the base day, so noon on 1 January 2000.
        File.WriteAllLines(path, ("9|$TDCREATE|40|2451545.5|9|$TDUPDATE|40|2451546.25|9|$TILEMODE|70|" + tilemode
            + "|9|$INSBASE|10|1|20|2|30|3|0|VPORT|2|*Active|10|4|20|5|11|6|21|7|12|8|22|9|16|10|26|11|36|12"
            + "|17|13|27|14|37|15|40|10|41|1.5|51|30|0|VPORT|2|Other|0|XRECORD|1|DWGPROPS COOKIE|6|Plan").Split('|'));
        return path;
    }

    static (bool, DateTime, DateTime, string) Summary(string path)
    {
        bool ok = new Services().LoadDrawing(path, false, 0, 0, null, out DateTime created, out DateTime updated, out string description);
        return (ok, created, updated, description);
    }

    [Fact]
    public void ReadsSummary()
    {
        Assert.Equal((true, new DateTime(2000, 1, 1, 12, 0, 0), new DateTime(2000, 1, 2, 6, 0, 0), "Plan"), Summary(Write(1)));
    }

    [Fact]
    public void AppendsActiveViewportsInModelSpace()
    {
        List<double> pts = new List<double> { 99 };
        Assert.True(new Services().LoadDrawing(Write(1), true, 0, 0, pts, out _, out _, out _));
        // The 99 stays first, then come insertion base, bottom-left and top-right XY, target,
        // direction, 15 (height 10 times aspect 1.5), height, twist and centre XY, all from
        // *Active only.
        Assert.Equal(new double[] { 99, 1, 2, 3, 4, 5, 6, 7, 13, 14, 15, 10, 11, 12, 15, 10, 30, 8, 9 }, pts);
        // TILEMODE 0 still succeeds but appends nothing, so the count stays 19.
        Assert.True(new Services().LoadDrawing(Write(0), true, 0, 0, pts, out _, out _, out _));
        Assert.Equal(19, pts.Count);
    }

    [Fact]
    public void MissingFileGivesDefaults()
    {
        Assert.Equal((false, DateTime.MinValue, DateTime.MinValue, ""), Summary("none.dxf"));
    }
}
