/*
 * Checks each measuring tool twice, once from clicks on the loaded image and once from rows picked
 * in the point grid, and compares the rows added to the point and measurement grids. Points are
 * numbered in order across a whole test, so expected reference lists such as "4,5,6" depend on how
 * many points earlier steps recorded. Y values are stored negated, so a click at image y 20 reads
 * -20.00. Picking always goes through PickPoints, which records fresh points and selects exactly
 * those rows.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ClickMeasure;
using Xunit;

/// <summary>Inputs and measurements by clicks on the image and by points picked in the grid.</summary>
public class MeasureTests
{
    /// <summary>
    /// Each test starts from a freshly loaded image; the caller disposes the App.
    /// </summary>
    private static App Loaded()
    {
        var app = new App();
        app.Load();
        return app;
    }

    /// <summary>Records points in Point mode and picks their rows in the grid.</summary>
    private static void PickPoints(App app, params Point[] points)
    {
        app.Tool("Point");
        // The rows added by the clicks start at the current row count, so this index range selects
        // just these points.
        int first = app.PointGrid.RowCount;
        foreach (Point p in points) app.Click(p.X, p.Y);
        app.Pick(Enumerable.Range(first, points.Length).ToArray());
    }

    [Fact]
    public void PointRecordsItsPositionFromTheReferenceAndDrawsACross()
    {
        using (var app = Loaded())
        {
            app.Menu("点指定PToolStripMenuItem");
            app.Click(10, 20);
            Assert.Equal(new[] { "1", "点指定", "10.00", "-20.00", "mm" }, app.PointRow(0));
            // The cross is drawn as an X: its centre and the four corners four pixels out
            // diagonally are red, while (14,20), straight to the right, stays gray.
            foreach (var (dx, dy) in new[] { (0, 0), (-4, -4), (4, 4), (4, -4), (-4, 4) })
                Assert.Equal(Color.Red.ToArgb(), app.Pixel(10 + dx, 20 + dy).ToArgb());
            Assert.Equal(Color.Gray.ToArgb(), app.Pixel(14, 20).ToArgb());
        }
    }

    [Fact]
    public void CircleFromThreeClicksAndFromThreePickedPoints()
    {
        using (var app = Loaded())
        {
            app.Menu("円指定CToolStripMenuItem");
            // All three clicks lie 50 pixels from (100,100), so the radius is 50.00, the
            // measurement cites points 1 to 3 and the centre becomes point 4.
            app.Click(150, 100);
            app.Click(100, 50);
            app.Click(50, 100);
            Assert.Equal(new[] { "半径", "1,2,3", "50.00", "mm" }, app.MeasureRow(-1));
            Assert.Equal(new[] { "4", "円中心点", "100.00", "-100.00", "mm" }, app.PointRow(-1));

            // CalcCircle truncates: (0,0), (2,0), (0,2) give centre (1,1) and radius 1.
            PickPoints(app, new Point(10, 10), new Point(12, 10), new Point(10, 12));
            app.Tool("Circle");
            Assert.Equal(new[] { "半径", "5,6,7", "1.00", "mm" }, app.MeasureRow(-1));
            Assert.Equal(new[] { "8", "円中心点", "11.00", "-11.00", "mm" }, app.PointRow(-1));
        }
    }

    [Fact]
    public void TwoPointMeasurementsFromClicksAndFromPickedPoints()
    {
        using (var app = Loaded())
        {
            // The clicks at (20,20) and (50,60) differ by 30 across and 40 down, so the length is
            // 50, the height 40 and the width 30.
            foreach (var (tag, item, value) in new[] { ("Diagonal", "長さ", "50.00"), ("Height", "高さ", "40.00"), ("Width", "幅", "30.00") })
            {
                app.Tool(tag);
                app.Click(20, 20);
                app.Click(50, 60);
                // The expected references are the two newest point numbers, read back from the
                // grid rather than counted, since each pass of the loop adds more points.
                Assert.Equal(new[] { item, app.PointRow(-2)[0] + "," + app.PointRow(-1)[0], value, "mm" }, app.MeasureRow(-1));
                PickPoints(app, new Point(20, 20), new Point(50, 60));
                app.Tool(tag);
                Assert.Equal(new[] { item, app.PointRow(-2)[0] + "," + app.PointRow(-1)[0], value, "mm" }, app.MeasureRow(-1));
                // Running a tool on picked points leaves no points counted as selected.
                Assert.Equal(0, CGlobal.giSelPointCnt);
            }
        }
    }

    [Fact]
    public void CentreIsTheRoundedMidpointInEitherClickOrder()
    {
        using (var app = Loaded())
        {
            app.Menu("中心指定DToolStripMenuItem");
            // Both orders of (100,100) and (106,106) give the midpoint (103,103); the last pair
            // starts at the origin, so its centre reads 3.00 and -3.00.
            foreach (var (a, b) in new[] { (new Point(100, 100), new Point(106, 106)), (new Point(106, 106), new Point(100, 100)), (new Point(0, 0), new Point(6, 6)) })
            {
                app.Click(a.X, a.Y);
                app.Click(b.X, b.Y);
                string[] centre = app.PointRow(-1);
                Assert.Equal("中心点", centre[1]);
                Assert.Equal(((a.X + b.X) / 2).ToString("0.00"), centre[2]);
                Assert.Equal((-(a.Y + b.Y) / 2).ToString("0.00"), centre[3]);
            }
            PickPoints(app, new Point(0, 0), new Point(6, 6));
            app.Tool("Center");
            Assert.Equal(new[] { "中心点", "3.00", "-3.00" }, app.PointRow(-1).Skip(1).Take(3));
        }
    }

    [Fact]
    public void AngleBetweenTwoLinesIsTheSameForMirroredLines()
    {
        using (var app = Loaded())
        {
            app.Menu("角度測定AToolStripMenuItem");
            // Each line runs from (100,100) to a point 100 across and 18 up or down, about 10.20
            // degrees off the horizontal, so the angle between them is 20.41 whether the ends lie
            // right or left.
            foreach (int end in new[] { 200, 0 })
            {
                app.Click(100, 100);
                app.Click(end, 82);
                app.Click(100, 100);
                app.Click(end, 118);
                Assert.Equal("20.41", app.MeasureRow(-1)[2]);
                Assert.Equal("deg.", app.MeasureRow(-1)[3]);
            }
            PickPoints(app, new Point(100, 100), new Point(0, 82), new Point(100, 100), new Point(0, 118));
            app.Tool("Angle");
            Assert.Equal("20.41", app.MeasureRow(-1)[2]);
        }
    }

    [Fact]
    public void WrongNumberOfPickedPointsIsRefusedAndTheSelectionCleared()
    {
        using (var app = Loaded())
        {
            // Each tool is given a point count it refuses, and the test expects exactly one
            // message box, closed with OK.
            foreach (var (tag, count, message) in new[] {
                ("Circle", 2, "選択するポイントは3点のみにしてください。"), ("Center", 3, "選択するポイントは2点のみにしてください。"),
                ("Diagonal", 3, "測定するポイントは2点のみの選択にしてください。"), ("Angle", 3, "測定するポイントは4点のみの選択にしてください。"),
                ("Line", 1, "測定するポイントは2点以上選択してください。"), ("Area", 2, "測定するポイントは3点以上選択してください。"),
                ("RefPoint", 2, "基準とするポイントは1点のみの選択にしてください。") })
            {
                PickPoints(app, Enumerable.Range(1, count).Select(i => new Point(i * 10, i * 7)).ToArray());
                Assert.Equal(new[] { message }, App.Dialogs(() => app.Tool(tag), App.Press("OK")));
                Assert.Equal(0, CGlobal.giSelPointCnt);
                Assert.Empty(app.PointGrid.SelectedRows.Cast<DataGridViewRow>());
            }
            // No refused tool may add a measurement row.
            Assert.Equal(0, app.MeasureGrid.RowCount);
        }
    }

    [Fact]
    public void ContinuousLengthAndAreaEndOnRightClick()
    {
        using (var app = Loaded())
        {
            app.Menu("連続長さ測定CToolStripMenuItem");
            app.Click(0, 0);
            // A right-click with only one point shows the two-point message and adds no point,
            // which is why the finished line cites points 1,2,3.
            Assert.Equal(new[] { "測定するポイントは2点以上選択してください。" }, App.Dialogs(() => app.Click(0, 0, MouseButtons.Right), App.Press("OK")));
            app.Click(30, 40);
            app.Click(30, 100);
            app.Click(0, 0, MouseButtons.Right);
            // Segments of 50, from (0,0) to (30,40), and 60, from (30,40) to (30,100), sum to 110.
            Assert.Equal(new[] { "長さ", "1,2,3", "110.00", "mm" }, app.MeasureRow(-1));

            app.Menu("面積測定ToolStripMenuItem");
            app.Click(0, 0);
            app.Click(100, 0);
            Assert.Equal(new[] { "測定するポイントは3点以上選択してください。" }, App.Dialogs(() => app.Click(0, 0, MouseButtons.Right), App.Press("OK")));
            app.Click(100, 50);
            app.Click(0, 0, MouseButtons.Right);
            // The triangle (0,0), (100,0), (100,50) has area 100 × 50 / 2 = 2500, in square units.
            Assert.Equal(new[] { "面積", "4,5,6", "2500.00", "mm²" }, app.MeasureRow(-1));

            PickPoints(app, new Point(0, 0), new Point(30, 40), new Point(30, 100));
            app.Tool("Line");
            // Picked points 7 to 9 repeat the line's positions and must give the same 110.00.
            Assert.Equal(new[] { "長さ", "7,8,9", "110.00", "mm" }, app.MeasureRow(-1));
            PickPoints(app, new Point(0, 0), new Point(100, 0), new Point(100, 50));
            app.Tool("Area");
            Assert.Equal(new[] { "面積", "10,11,12", "2500.00", "mm²" }, app.MeasureRow(-1));
        }
    }

    [Fact]
    public void ReferencePointIsTheOriginOfLaterPointsAndOfTheReadout()
    {
        using (var app = Loaded())
        {
            app.Tool("Point");
            app.Menu("基準点設定RToolStripMenuItem");
            // The reference point itself is measured from the old origin, so it reads 50.00 and
            // -50.00, and the mode then goes back to Point.
            app.Click(50, 50);
            Assert.Equal(new[] { "1", "基準点", "50.00", "-50.00", "mm" }, app.PointRow(0));
            Assert.Equal("Point", CGlobal.gsMode);
            app.Click(60, 40);
            // (60,40) relative to (50,50) is 10 across and 10 up; y is negated, so both read
            // 10.00, in the grid and in the status bar.
            Assert.Equal(new[] { "2", "点指定", "10.00", "10.00", "mm" }, app.PointRow(1));
            Assert.Equal("X : 10.00 mm", app.Field<ToolStripLabel>("tsMsgX").Text);
            Assert.Equal("Y : 10.00 mm", app.Field<ToolStripLabel>("tsMsgY").Text);
            app.Pick(0);
            app.Tool("RefPoint");
            // Making a picked row the reference switches to Move mode and adds a new reference row
            // at 0,0, since that point sits at the current origin.
            Assert.Equal("Move", CGlobal.gsMode);
            Assert.Equal(new[] { "3", "基準点", "0.00", "0.00", "mm" }, app.PointRow(2));
        }
    }
}
