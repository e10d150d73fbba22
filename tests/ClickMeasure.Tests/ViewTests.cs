/*
 * Checks what the image view draws and how it maps clicks: measurement labels written into the
 * screen bitmap, calibration slots that rescale coordinates, tilt correction that rotates the
 * picture, zoom steps and wheel zoom, and panning by drag and by the overview frame. Count and
 * Bounds read CGlobal.bmScrImg directly, so they see the drawn picture rather than the window.
 * Panning is checked through CGlobal.giScrXPos and giScrYPos, which the drags change.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClickMeasure;
using Xunit;

/// <summary>Labels, calibration slots, tilt correction, zoom and pan.</summary>
public class ViewTests
{
    /// <summary>
    /// Opens the settings dialog, ticks chkMeasurementText and confirms, so each finished
    /// measurement then waits for its label to be placed.
    /// </summary>
    private static void LabelOption(App app) =>
        App.Dialogs(() => app.Menu("設定ToolStripMenuItem"), f => { App.Field<CheckBox>(f, "chkMeasurementText").Checked = true; App.Press("OK")(f); });

    private static int Count(Func<Color, bool> match, Rectangle area)
    {
        int count = 0;
        for (int y = area.Top; y < area.Bottom; y++)
            for (int x = area.Left; x < area.Right; x++)
                if (match(CGlobal.bmScrImg.GetPixel(x, y))) count++;
        return count;
    }

    /// <summary>
    /// Returns the smallest rectangle holding every matching pixel in area; with no match, Min on
    /// the empty list throws.
    /// </summary>
    private static Rectangle Bounds(Func<Color, bool> match, Rectangle area)
    {
        var points = Enumerable.Range(area.Top, area.Height).SelectMany(y => Enumerable.Range(area.Left, area.Width).Select(x => new Point(x, y)))
            .Where(p => match(CGlobal.bmScrImg.GetPixel(p.X, p.Y))).ToList();
        return Rectangle.FromLTRB(points.Min(p => p.X), points.Min(p => p.Y), points.Max(p => p.X) + 1, points.Max(p => p.Y) + 1);
    }

    /// <summary>
    /// Accepts near-yellow pixels as well as pure yellow.
    /// </summary>
    private static bool Yellow(Color c) => c.R > 200 && c.G > 200 && c.B < 100;

    [Fact]
    public void MeasuredValueBecomesALabelWrittenAtTheAngle()
    {
        using (var app = new App())
        {
            app.Load();
            LabelOption(app);
            var angle = app.Field<ToolStripComboBox>("tscTextAngle");
            // Text that is not a number is turned back to 0.
            angle.Text = "abc";
            Assert.Equal("0", angle.Text);

            app.Tool("Diagonal");
            app.Click(20, 100);
            // A 100-pixel line measures 100.00mm; with labels on, the mode switches to Text and
            // the value waits in txtText.
            app.Click(120, 100);
            Assert.Equal("Text", CGlobal.gsMode);
            Assert.Equal("100.00mm", app.Field<ToolStripTextBox>("txtText").Text);
            Assert.Equal("0", angle.Text);
            app.Mouse("MouseWheel", app.ToPanel(150, 150), delta: 120);
            // One wheel notch of 120 raises the angle by the system's wheel scroll line count.
            Assert.Equal(SystemInformation.MouseWheelScrollLines.ToString(), angle.Text);
            angle.Text = "90";
            var area = new Rectangle(app.Origin.X + 100, app.Origin.Y + 100, 100, 100);
            app.Click(150, 150);
            Assert.Equal("Diagonal", CGlobal.gsMode);
            Rectangle label = Bounds(Yellow, area);
            // At 90 degrees the text runs up the image, so its yellow bounds are more than twice
            // as tall as they are wide.
            Assert.True(label.Height > 2 * label.Width, "the label runs upward");

            app.Click(20, 30);
            app.Click(120, 30);
            Assert.Equal("Text", CGlobal.gsMode);
            int written = Count(Yellow, area);
            // A right-click abandons the waiting label: the mode returns to Diagonal and no yellow
            // pixels are added.
            app.Click(150, 150, MouseButtons.Right);
            Assert.Equal("Diagonal", CGlobal.gsMode);
            Assert.Equal(written, Count(Yellow, area));

            // A mode picked while the label waits ends the label drag: the mouse alone does not pan.
            app.Click(20, 60);
            app.Click(120, 60);
            app.Menu("画像移動MToolStripMenuItem");
            int x = CGlobal.giScrXPos;
            app.Mouse("MouseMove", app.ToPanel(50, 50));
            app.Mouse("MouseMove", app.ToPanel(90, 50));
            Assert.Equal(x, CGlobal.giScrXPos);
        }
    }

    [Fact]
    public void ChoosingACalibrationSlotAsksAndSwitchesTheUnit()
    {
        // Slot 2 scales both axes by 2 and uses the unit cm.
        File.WriteAllText(App.SettingsFile, "<CLICKMEASURE><CALIBRATION XData=\"2\">2</CALIBRATION><CALIBRATION YData=\"2\">2</CALIBRATION>"
            + "<CALIBRATION Measurement=\"2\">cm</CALIBRATION></CLICKMEASURE>");
        using (var app = new App(keepSettings: true))
        {
            app.Load();
            app.Tool("Point");
            app.Click(10, 0);
            var combo = app.Field<ToolStripComboBox>("tscCalib");
            var unit = app.Field<ToolStripLabel>("tsUnit");
            // Answering No keeps slot 1, its unit and the recorded point.
            Assert.Equal(new[] { App.CalibrationQuestion }, App.Dialogs(() => combo.ComboBox.SelectedIndex = 1, App.Press("No")));
            Assert.Equal(("校正データ1", "mm", 1), (combo.Text, unit.Text, app.PointGrid.RowCount));

            App.Dialogs(() => app.Menu("tsmiCalData2"), App.Press("Yes"));
            // Yes switches the slot, ticks only its menu item and clears the point grid.
            Assert.Equal(("校正データ2", "cm", 0), (combo.Text, unit.Text, app.PointGrid.RowCount));
            Assert.True(app.Field<ToolStripMenuItem>("tsmiCalData2").Checked);
            Assert.False(app.Field<ToolStripMenuItem>("tsmiCalData1").Checked);
            app.Click(10, 0);
            // From column 2 on, the filter drops the Y value and keeps X and the unit: 10 pixels ×
            // 2 = 20.00 cm.
            Assert.Equal(new[] { "20.00", "cm" }, app.PointRow(-1).Skip(2).Where((v, i) => i != 1));
            Assert.Equal("X : 20.00 cm", app.Field<ToolStripLabel>("tsMsgX").Text);

            App.Dialogs(() => app.Menu("tsmiCalData6"), App.Press("No"));
            Assert.Equal(("校正データ2", "cm", 1), (combo.Text, unit.Text, app.PointGrid.RowCount));
            Assert.False(app.Field<ToolStripMenuItem>("tsmiCalData6").Checked);
            // Slot 2 still applies after the refused switch: 5 × 2 = 10.00.
            app.Click(5, 0);
            Assert.Equal("10.00", app.PointRow(-1)[2]);

            App.Dialogs(() => app.Menu("tsmiCalData6"), App.Press("Yes"));
            Assert.Equal(("校正なし（pix）", "pix", 0), (combo.Text, unit.Text, app.PointGrid.RowCount));
            app.Click(5, 0);
            // The uncalibrated slot uses the pixel count as it is.
            Assert.Equal(new[] { "5.00", "pix" }, app.PointRow(-1).Skip(2).Where((v, i) => i != 1));
        }
    }

    [Theory]
    [InlineData("Correction", 40, 120, 260, 80)]
    [InlineData("CorrectionV", 140, 20, 170, 180)]
    public void TiltCorrectionLevelsTheClickedLine(string tag, int x1, int y1, int x2, int y2)
    {
        // A 301 × 201 white picture with one blue line from (x1,y1) to (x2,y2), close to
        // horizontal for Correction and close to vertical for CorrectionV.
        using (var app = new App())
        using (Bitmap picture = App.Picture(301, 201, Color.White, g => g.DrawLine(Pens.Blue, x1, y1, x2, y2)))
        {
            app.Load(picture);
            app.Tool("Point");
            app.Click(5, 5);
            Func<Color, bool> blue = c => c.B > 128 && c.R < 100 && c.G < 100;
            var area = new Rectangle(app.Origin, picture.Size);
            Bitmap before = CGlobal.bmScrImg;

            app.Tool(tag);
            app.Click(x1, y1);
            App.Dialogs(() => app.Click(x2, y2), App.Press("No"));
            // Declining keeps the very same bitmap object and the recorded point.
            Assert.Same(before, CGlobal.bmScrImg);
            Assert.Equal(1, app.PointGrid.RowCount);

            app.Tool(tag);
            app.Click(x1, y1);
            App.Dialogs(() => app.Click(x2, y2), App.Press("Yes"));
            Rectangle line = Bounds(blue, area);
            // After correction the line must fit in a band at most 3 pixels thick across its
            // direction.
            Assert.True((tag == "Correction" ? line.Height : line.Width) <= 3, "level: " + line);
            Assert.Equal(0, app.PointGrid.RowCount);
        }
    }

    private static string ZoomLabel(App app) => app.Field<ToolStripLabel>("tslZoomLabel").Text;

    [Fact]
    public void ZoomStepsFitAndWheelKeepThePixelUnderTheAnchor()
    {
        using (var app = new App())
        using (Bitmap picture = App.Picture(301, 201, Color.Gray, g => g.FillRectangle(Brushes.Red, 148, 98, 5, 5)))
        {
            app.Load(picture);
            app.Tool("Point");
            app.Tool("ZoomPlus");
            Assert.Equal("120%", ZoomLabel(app));
            app.Tool("ZoomMinus");
            Assert.Equal("100%", ZoomLabel(app));
            app.Tool("ZoomPlus");
            app.Tool("Zoom100");
            Assert.Equal("100%", ZoomLabel(app));
            app.Tool("ZoomFull");
            PictureBox view = app.Field<PictureBox>("picImage");
            // Fitting takes the smaller of the width and height ratios, so the whole 301 × 201
            // picture shows; the label has at most one decimal.
            Assert.Equal((Math.Min(view.Width / 301.0, view.Height / 201.0) * 100).ToString("0.#") + "%", ZoomLabel(app));
            app.Menu("原寸に戻すOToolStripMenuItem");
            Assert.Equal("100%", ZoomLabel(app));
            Assert.Equal("Point", CGlobal.gsMode);

            // One wheel notch as the window system delivers it, to the focused image panel.
            Point at = app.ToPanel(150, 100);
            // WM_MOUSEWHEEL carries the wheel delta in the high word of wParam and the pointer
            // position in lParam, y in the high word and x in the low word.
            App.Call(app.Image, "WndProc", Message.Create(app.Image.Handle, 0x020A, (IntPtr)(120 << 16), (IntPtr)((at.Y << 16) | at.X)));
            Application.DoEvents();
            Assert.Equal("120%", ZoomLabel(app));
            // Zooming about the pointer leaves image pixel (150,100) at the same panel position.
            Assert.Equal(at, app.ToPanel(150, 100));

            app.Mouse("MouseMove", app.ToPanel(150, 100));
            Panel zoom = app.Field<Panel>("pnlZoomBase");
            using (Bitmap shown = App.Shown(zoom))
            {
                // The red 5 × 5 square centred on (150,100) shows just off the centre of the
                // magnifier, while a point further out shows gray.
                Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(zoom.Width / 2 + 3, zoom.Height / 2 - 3).ToArgb());
                Assert.Equal(Color.Gray.ToArgb(), shown.GetPixel(zoom.Width / 2 + 20, zoom.Height / 2 - 20).ToArgb());
            }
            app.Click(150, 100);
            // A click at the anchor still records the image coordinates after zooming.
            Assert.Equal(new[] { "150.00", "-100.00" }, app.PointRow(-1).Skip(2).Take(2));
        }
    }

    [Fact]
    public void DragsMoveTheViewByTheDraggedDistance()
    {
        using (var app = new App())
        {
            app.Load();
            app.Tool("Move");
            int x = CGlobal.giScrXPos, y = CGlobal.giScrYPos;
            app.Drag(new Point(100, 100), new Point(140, 130), MouseButtons.Left, 10);
            // Dragging 40 right and 30 down in Move mode lowers both offsets by the dragged
            // distance.
            Assert.Equal((x - 40, y - 30), (CGlobal.giScrXPos, CGlobal.giScrYPos));

            app.Tool("Point");
            // A middle drag pans in any mode; this one reverses the first drag and records no
            // point.
            app.Drag(new Point(100, 100), new Point(60, 70), MouseButtons.Middle, 10);
            Assert.Equal((x, y), (CGlobal.giScrXPos, CGlobal.giScrYPos));
            Assert.Equal(0, app.PointGrid.RowCount);

            // At 300 % a slow drag, a pixel an event, still moves the picture with the pointer.
            App.Dialogs(() => app.Tool("Zoom"), f => { App.Type(f, "txtValue", "3"); App.Press("OK")(f); });
            x = CGlobal.giScrXPos;
            app.Drag(new Point(100, 100), new Point(130, 100), MouseButtons.Middle, 30);
            // 30 screen pixels at 300 % are 30 / 3 = 10 image pixels.
            Assert.Equal(x - 10, CGlobal.giScrXPos);
            app.Tool("Zoom100");

            PictureBox frame = app.Field<PictureBox>("picViewPoint");
            PictureBox overview = app.Field<PictureBox>("picSubImage");
            x = CGlobal.giScrXPos;
            y = CGlobal.giScrYPos;
            // The frame moves under the pointer, so each event's position is taken from the frame's place.
            Point start = frame.Location + new Size(2, 2), end = start + new Size(10, 5);
            App.Call(frame, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
            foreach (string name in new[] { "OnMouseMove", "OnMouseUp" })
                App.Call(frame, name, new MouseEventArgs(MouseButtons.Left, 1, end.X - frame.Left, end.Y - frame.Top, 0));
            // A move on the overview is scaled by the ratio of the image size to the overview
            // size, so 10 and 5 overview pixels become that many times more image pixels.
            Assert.Equal(x + (int)Math.Round(10.0 * CGlobal.bmScrImg.Width / overview.Width), CGlobal.giScrXPos);
            Assert.Equal(y + (int)Math.Round(5.0 * CGlobal.bmScrImg.Height / overview.Height), CGlobal.giScrYPos);
        }
    }
}
