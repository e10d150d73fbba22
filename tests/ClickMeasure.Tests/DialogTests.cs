/*
 * Drives the main form's dialogs end to end through the App test harness: scale calibration,
 * declining or refusing calibration, image rotation, typed zoom, the settings dialog and the about
 * box. Each test opens a fresh App and triggers a tool, menu item or click inside App.Dialogs.
 * Every modal window that appears is answered, in order, by the next handler, and the returned
 * list holds one string per dialog shown. Assertions then read form fields, CGlobal state and
 * rendered pixels, so each check shows that the dialog's effect reaches later drawing and
 * measuring.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ClickMeasure;
using Xunit;

/// <summary>The dialogs, driven through the program's own calls.</summary>
public class DialogTests
{
    /// <summary>
    /// Fills the calibration form with the real length, the radio button for the direction the
    /// length applies to, the calibration name and the unit, then presses OK. It is returned as a
    /// handler so it can be passed straight to App.Dialogs.
    /// </summary>
    private static Action<Form> Calibrate(string length, string direction, string name, string unit) => f =>
    {
        App.Type(f, "txtLength", length);
        App.Field<RadioButton>(f, direction).Checked = true;
        App.Type(f, "txtCalName", name);
        App.Type(f, "txtMeasurement", unit);
        App.Press("OK")(f);
    };

    [Fact]
    public void ScaleCalibrationSetsTheFactorNameAndUnit()
    {
        using (var app = new App())
        {
            app.Load();
            app.Tool("Point");
            app.Click(1, 1);
            // Choosing the calibration tool first asks a question; after Yes, two clicks mark the
            // reference segment.
            App.Dialogs(() => app.Tool("Calib"), App.Press("Yes"));
            app.Click(0, 0);
            // The second click ends a 200-pixel segment and opens the calibration form, prefilled
            // with the default name and mm. A message box confirming the record follows it, so
            // that message is shown[1].
            var shown = App.Dialogs(() => app.Click(200, 0), f =>
            {
                Assert.Equal("校正データ1", App.Field<TextBox>(f, "txtCalName").Text);
                Assert.Equal("mm", App.Field<TextBox>(f, "txtMeasurement").Text);
                Calibrate("50", "rbXY", "定規", "cm")(f);
            }, App.Press("OK"));
            Assert.StartsWith("スケール校正を記録しました。", shown[1]);
            // Calibrating empties the point grid, although a point was placed at 1,1. It also puts
            // the new name and unit on the combo, the unit label and the slot's menu item.
            Assert.Equal(("定規", "cm", 0), (app.Field<ToolStripComboBox>("tscCalib").Text, app.Field<ToolStripLabel>("tsUnit").Text, app.PointGrid.RowCount));
            Assert.Equal("定規", app.Field<ToolStripMenuItem>("tsmiCalData1").Text);
            Assert.Equal("Point", CGlobal.gsMode);
            app.Tool("Diagonal");
            app.Click(0, 50);
            app.Click(100, 50);
            // 50 cm over 200 pixels gives 0.25 cm per pixel, so the 100-pixel diagonal reads 25.00
            // cm. The emptied grid numbers the new points 1 and 2.
            Assert.Equal(new[] { "長さ", "1,2", "25.00", "cm" }, app.MeasureRow(-1));

            // X only, with an empty name: the old name stays everywhere.
            App.Dialogs(() => app.Tool("Calib"), App.Press("Yes"));
            app.Click(0, 0);
            // Calibrating X only, 10 over 100 pixels sets X to 0.1 per pixel while Y keeps 0.25.
            // The empty name and unit leave 定規 and cm in place.
            App.Dialogs(() => app.Click(100, 0), Calibrate("10", "rbX", "", ""), App.Press("OK"));
            var combo = app.Field<ToolStripComboBox>("tscCalib");
            Assert.Equal(("定規", "定規", "cm"), (combo.Text, (string)combo.Items[0], app.Field<ToolStripLabel>("tsUnit").Text));
            app.Tool("Width");
            app.Click(0, 0);
            app.Click(100, 50);
            app.Tool("Height");
            app.Click(0, 0);
            app.Click(100, 50);
            // The 100 by 50 box therefore measures 100 × 0.1 = 10.00 wide and 50 × 0.25 = 12.50
            // high.
            Assert.Equal(new[] { "10.00", "12.50" }, new[] { app.MeasureRow(-2)[2], app.MeasureRow(-1)[2] });
        }
    }

    [Fact]
    public void CalibrationRefusesTheLockedSlotAndAWrongLengthAndCanBeDeclined()
    {
        using (var app = new App())
        {
            app.Load();
            app.Tool("Point");
            // Answering No leaves calibration in Move mode, so the two clicks that follow add no
            // point.
            Assert.Equal(new[] { App.CalibrationQuestion }, App.Dialogs(() => app.Tool("Calib"), App.Press("No")));
            Assert.Equal("Move", CGlobal.gsMode);
            Assert.True(app.Field<ToolStripButton>("tsbMove").Checked);
            app.Click(0, 0);
            app.Click(200, 0);
            Assert.Equal(0, app.PointGrid.RowCount);

            // A length that is not a positive number keeps the dialog open; Cancel changes nothing.
            App.Dialogs(() => app.Tool("Calib"), App.Press("Yes"));
            app.Click(0, 0);
            var shown = App.Dialogs(() => app.Click(200, 0), f =>
            {
                App.Type(f, "txtLength", "abc");
                App.Press("OK")(f);
                Assert.True(f.Visible);
                App.Press("キャンセル")(f);
            }, App.Press("OK"));
            // shown[1] is the warning for the non-numeric length. The form stays open until
            // Cancel, and slot 1's X factor stays 1.0.
            Assert.Equal("実寸法には正の数値を入力してください。", shown[1]);
            Assert.Equal(1.0, CGlobal.gdCalibrationXData[0]);
            // The cancelled calibration leaves no flag behind: the next slot change still asks.
            Assert.Equal(new[] { App.CalibrationQuestion }, App.Dialogs(() => app.Menu("tsmiCalData6"), App.Press("Yes")));

            App.Dialogs(() => app.Tool("Calib"), App.Press("Yes"));
            // With slot 6 selected, the first calibration click is refused with a message and its
            // X factor stays 1.0.
            Assert.Equal(new[] { "選択している校正データは変更できません。" }, App.Dialogs(() => app.Click(0, 0), App.Press("OK")));
            Assert.Equal(1.0, CGlobal.gdCalibrationXData[5]);
        }
    }

    [Fact]
    public void RotationTurnsTheImageByTheTypedAngle()
    {
        using (var app = new App())
        using (Bitmap picture = App.Picture(101, 101, Color.Gray, g => g.FillRectangle(Brushes.Red, 80, 45, 10, 10)))
        {
            app.Load(picture);
            Bitmap before = CGlobal.bmScrImg;
            // Rotation asks for Yes first, then opens the angle form. A non-numeric angle raises
            // the error box and keeps the same bitmap object.
            var shown = App.Dialogs(() => app.Menu("画像回転RToolStripMenuItem"), App.Press("Yes"), f => { App.Type(f, "txtValue", "abc"); App.Press("OK")(f); }, App.Press("OK"));
            Assert.Equal(new[] { "角度入力", "入力した数値が異常です。\r\n入力できるのは、数値のみです。" }, shown.Skip(1));
            Assert.Same(before, CGlobal.bmScrImg);

            // The red block spans 80–89 by 45–54, centred at (85,50), which is 35 pixels right of
            // the centre (50,50). A 90° turn should put it at (50,85) and leave (85,50) gray.
            App.Dialogs(() => app.Menu("画像回転RToolStripMenuItem"), App.Press("Yes"), f => { App.Type(f, "txtValue", "90"); App.Press("OK")(f); });
            Assert.Equal("Move", CGlobal.gsMode);
            // A quarter turn clockwise about the canvas centre takes the block right of the centre to below it.
            Assert.Equal(Color.Red.ToArgb(), app.Pixel(50, 85).ToArgb());
            Assert.Equal(Color.Gray.ToArgb(), app.Pixel(85, 50).ToArgb());
        }
    }

    [Fact]
    public void TypedZoomFactorIsCheckedAndApplied()
    {
        using (var app = new App())
        {
            app.Load();
            app.Tool("Point");
            Action<Form> type(string value) => f => { App.Type(f, "txtValue", value); App.Press("OK")(f); };
            // 40 is above the 32 upper bound and x is no number; both give the range message after
            // the form's title.
            foreach (string wrong in new[] { "40", "x" })
                Assert.Equal(new[] { "倍率入力", "倍率は0.05～32の数値を入力してください。" }, App.Dialogs(() => app.Menu("倍率指定ZToolStripMenuItem"), type(wrong), App.Press("OK")));
            App.Dialogs(() => app.Menu("倍率指定ZToolStripMenuItem"), App.Press("キャンセル"));
            Assert.Equal("100%", app.Field<ToolStripLabel>("tslZoomLabel").Text);
            // A factor of 2.5 shows as 250% on the zoom label, and Cancel before it left 100%
            // unchanged.
            App.Dialogs(() => app.Menu("倍率指定ZToolStripMenuItem"), type("2.5"));
            Assert.Equal("250%", app.Field<ToolStripLabel>("tslZoomLabel").Text);
            // The mode picked before the zoom still takes clicks.
            Assert.Equal("Point", CGlobal.gsMode);
            app.Click(10, 10);
            // Despite the 250% zoom the point reads X 10.00 and Y -10.00: the default 1 mm per
            // pixel, with Y counted upward.
            Assert.Equal(new[] { "10.00", "-10.00" }, app.PointRow(0).Skip(2).Take(2));
        }
    }

    [Fact]
    public void SettingsAreUsedByTheNextDrawingAndCancelKeepsThem()
    {
        using (var app = new App())
        {
            app.Load();
            Color chosen = Color.Empty;
            // The edit toolbar button opens the settings dialog. The second handler answers the
            // colour dialog that btnLineColor's click opens inside it.
            App.Dialogs(() => app.Field<ToolStripButton>("tsbEdit").PerformClick(), f =>
            {
                Assert.Equal(Color.Lime, App.Field<Button>(f, "btnLineColor").BackColor);
                App.Type(f, "cmbDigit", "0.0");
                App.Field<NumericUpDown>(f, "nudPointerSize").Value = 21;
                App.Field<CheckBox>(f, "chkMeasurementUnit").Checked = false;
                App.Field<Button>(f, "btnLineColor").PerformClick();
                chosen = App.Field<Button>(f, "btnLineColor").BackColor;
                App.Press("OK")(f);
            }, color =>
            {
                // A swatch of the colour dialog, clicked.
                Control swatch = App.All(color).Single(c => c.GetType().Name == "SmallColorControl" && c.Location == new Point(0, 15));
                // The swatch is pressed by calling its mouse and click handlers by name.
                App.Call(swatch, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                App.Call(swatch, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                App.Call(swatch, "OnClick", EventArgs.Empty);
                App.Press("OK")(color);
            });
            // chosen differs from the original lime, so the swatch changed the colour. OK in the
            // settings dialog then stored it in gsLineColor through ccPnt's string form.
            Assert.NotEqual(Color.Lime.ToArgb(), chosen.ToArgb());
            Assert.Equal(CGlobal.ccPnt.ConvertToString(chosen), CGlobal.gsLineColor);

            app.Tool("Diagonal");
            app.Click(20, 100);
            app.Click(120, 100);
            Assert.Equal(new[] { "長さ", "1,2", "100.0", "mm" }, app.MeasureRow(-1));
            // With the unit option unchecked, the text entry takes the value without mm, while the
            // grid row still shows mm.
            Assert.Equal("100.0", app.Field<ToolStripTextBox>("txtText").Text);
            Assert.Equal(chosen.ToArgb(), app.Pixel(70, 100).ToArgb());
            // Pointer size 21 makes the marker around (20,100) reach the pixel 10 to the right and
            // 10 below, drawn in red.
            Assert.Equal(Color.Red.ToArgb(), app.Pixel(20 + 10, 100 + 10).ToArgb());

            App.Dialogs(() => app.Menu("設定ToolStripMenuItem"), f =>
            {
                App.Type(f, "cmbDigit", "0.000");
                App.Press("キャンセル")(f);
            });
            // Cancel keeps 0.0 from the earlier OK, through GetLinePnt returning early when the
            // result is not OK.
            Assert.Equal("0.0", CGlobal.gsDigit);
        }
    }

    [Fact]
    public void AboutBoxShowsTheVersionOfTheTitle()
    {
        using (var app = new App())
        {
            string version = null;
            var shown = App.Dialogs(() => app.Menu("clickMeasureのバージョン情報AToolStripMenuItem"), f =>
            {
                version = App.Field<Label>(f, "lblVersion").Text;
                App.Press("OK")(f);
            });
            Assert.Equal(new[] { "バージョン情報" }, shown);
            // The version label of the about box must be the ending of the main form's title.
            Assert.EndsWith(version, app.Form.Text);
        }
    }
}
