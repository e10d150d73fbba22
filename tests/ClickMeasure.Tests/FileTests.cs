/*
 * Covers the main form's file handling through the App harness. This includes reading the XML
 * settings file at start and writing it back on close, and falling back to defaults when the
 * settings are unreadable. It also covers opening, dropping, pasting and saving images, and
 * exporting the point and measurement tables as CSV. Settings tests write App.SettingsFile first
 * and construct App with keepSettings: true. Image tests then check the working bitmap
 * CGlobal.bmScrImg, the status labels and the zoom panel pixel by pixel.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ClickMeasure;
using Xunit;

/// <summary>Start and close, settings, opening, dropping, pasting, saving, CSV.</summary>
public class FileTests
{
    [Fact]
    public void StartReadsSettingsAndCloseWritesThemBack()
    {
        // The root CLICKMEASURE holds SYSTEM, CALIBRATION and SETTING elements keyed by
        // attributes. CALIBRATION's Name and Measurement attributes number the slots from 1: slot
        // 1's cm reaches the unit label, and index 2 is later written as Measurement="3".
        File.WriteAllText(App.SettingsFile, "<CLICKMEASURE><SYSTEM Forms=\"Width\">900</SYSTEM>"
            + "<CALIBRATION Name=\"2\">定規</CALIBRATION><CALIBRATION Measurement=\"1\">cm</CALIBRATION>"
            + "<SETTING Color=\"Line\">Blue</SETTING><SETTING Format=\"Digit\">0.0</SETTING></CLICKMEASURE>");
        using (var app = new App(keepSettings: true))
        {
            Assert.StartsWith("Click Measure Ver.", app.Form.Text);
            Assert.Equal(900, app.Form.Width);
            // The combo keeps slot 1's default name because only slot 2 was renamed.
            Assert.Equal("校正データ1", app.Field<ToolStripComboBox>("tscCalib").Text);
            Assert.Equal("定規", app.Field<ToolStripMenuItem>("tsmiCalData2").Text);
            Assert.Equal("cm", app.Field<ToolStripLabel>("tsUnit").Text);
            Assert.Equal(Color.Blue, CGlobal.colLineColor);
            Assert.Equal("0.0", CGlobal.gsDigit);
            app.Form.Width = 950;
            CGlobal.gsCalibrationMeasurement[2] = "μm";
            // Closing writes back the changed width and the index-2 unit under attribute 3, along
            // with the values read at start.
            App.Dialogs(() => app.Form.Close());
            string saved = File.ReadAllText(App.SettingsFile);
            Assert.Contains("<SYSTEM Forms=\"Width\">950</SYSTEM>", saved);
            Assert.Contains("<CALIBRATION Name=\"2\">定規</CALIBRATION>", saved);
            Assert.Contains("<CALIBRATION Measurement=\"3\">μm</CALIBRATION>", saved);
            Assert.Contains("<SETTING Color=\"Line\">Blue</SETTING>", saved);
        }
    }

    [Fact]
    public void UnreadableSettingsGiveDefaultsAndAreNotWrittenOver()
    {
        // A file that is not XML and XML under another root both count as unreadable.
        foreach (string unreadable in new[] { "not xml", "<OTHER><SETTING Format=\"Digit\">0.0</SETTING></OTHER>" })
        {
            File.WriteAllText(App.SettingsFile, unreadable);
            using (var app = new App(keepSettings: true))
            {
                Assert.Equal(1000, app.Form.Width);
                Assert.Equal("校正データ1", app.Field<ToolStripComboBox>("tscCalib").Text);
                Assert.Equal("mm", app.Field<ToolStripLabel>("tsUnit").Text);
                Assert.Equal("0.00", CGlobal.gsDigit);
                // Closing says, once per window value, that the settings could not be written.
                Assert.Equal(Enumerable.Repeat("設定データの書き込みに失敗しました。", 5),
                    App.Dialogs(() => app.Form.Close(), Enumerable.Repeat(App.Press("OK"), 5).ToArray()));
                // The unreadable file is left exactly as it was written.
                Assert.Equal(unreadable, File.ReadAllText(App.SettingsFile));
            }
        }
    }

    [Fact]
    public void OpenedImageIsCentredOnBlackAndItsCornerReadsZero()
    {
        using (var app = new App())
        using (Bitmap picture = App.Picture(101, 81, Color.Gray))
        {
            Assert.False(app.Field<ToolStripButton>("tsbPoint").Enabled);
            // The red corner pixel shows where the picture's origin lands on the larger canvas.
            picture.SetPixel(0, 0, Color.Red);
            string path = App.SavePicture(picture);
            App.Dialogs(() => app.Menu("画像を開くOToolStripMenuItem"), App.Press("Yes"), App.Choose(path));
            // The 101 by 81 picture is centred, so its corner lies at half the canvas size minus
            // 50 and 40. Setting Origin there makes Pixel(0,0) the red corner, while the canvas's
            // own corner stays black.
            app.Origin = new Point(CGlobal.bmScrImg.Width / 2 - 50, CGlobal.bmScrImg.Height / 2 - 40);
            Assert.Equal(Color.Red.ToArgb(), app.Pixel(0, 0).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), CGlobal.bmScrImg.GetPixel(0, 0).ToArgb());
            Assert.True(app.Field<ToolStripButton>("tsbPoint").Enabled);
            Assert.NotNull(app.Field<PictureBox>("picSubImage").Image);
            // Hovering over the picture's corner reads 0.00 mm on both axes, so coordinates start
            // at the picture, not at the canvas.
            app.Mouse("MouseMove", app.ToPanel(0, 0));
            Assert.Equal("X : 0.00 mm", app.Field<ToolStripLabel>("tsMsgX").Text);
            Assert.Equal("Y : 0.00 mm", app.Field<ToolStripLabel>("tsMsgY").Text);
            Panel zoom = app.Field<Panel>("pnlZoomBase");
            using (Bitmap shown = App.Shown(zoom))
            {
                // The zoom panel is centred on the cursor: just below and right is picture gray,
                // just above and left is black canvas.
                Assert.Equal(Color.Gray.ToArgb(), shown.GetPixel(zoom.Width / 2 + 4, zoom.Height / 2 + 4).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), shown.GetPixel(zoom.Width / 2 - 4, zoom.Height / 2 - 4).ToArgb());
            }

            string text = App.Temp(".png");
            File.WriteAllText(text, "not an image");
            Bitmap before = CGlobal.bmScrImg;
            // Opening asks Yes, then shows the file chooser, then an error box, which is
            // shownBoxes[2]. The previous bitmap object stays in place.
            var shownBoxes = App.Dialogs(() => app.Menu("画像を開くOToolStripMenuItem"), App.Press("Yes"), App.Choose(text), App.Press("OK"));
            Assert.StartsWith("画像を読み込めません。", shownBoxes[2]);
            Assert.Same(before, CGlobal.bmScrImg);
        }
    }

    [Fact]
    public void DroppingTwoFilesWarnsAndOneLoads()
    {
        using (var app = new App())
        {
            string path = App.SavePicture(new Bitmap(20, 20));
            // Two dropped files give a warning and load nothing; a single file loads and sets
            // gbImageLoadFlag.
            Assert.Equal(new[] { "画像のドロップは、1枚のみです。" }, app.Drop(new[] { path, path }, App.Press("OK")));
            Assert.False(CGlobal.gbImageLoadFlag);
            app.Drop(new[] { path });
            Assert.True(CGlobal.gbImageLoadFlag);
        }
    }

    [Fact]
    public void PastingWithNoImageOnTheClipboardSaysSo()
    {
        using (var app = new App())
        {
            // Pasting asks for confirmation first, so the no-image message is shown[1].
            var shown = App.Dialogs(() => app.Field<ToolStripButton>("tsbClipBoarsPaste").PerformClick(), App.Press("Yes"), App.Press("OK"));
            Assert.Equal("クリップボードに画像がありません。", shown[1]);
            Assert.False(CGlobal.gbImageLoadFlag);
        }
    }

    [Fact]
    public void SaveWritesTheFormatOfTheExtension()
    {
        using (var app = new App())
        {
            // Saving stays disabled until an image is loaded.
            Assert.False(app.Field<ToolStripMenuItem>("画像を保存SToolStripMenuItem").Enabled);
            app.Load();
            // The written format follows the extension of the chosen path, and the saved image
            // keeps the canvas size.
            foreach (var (extension, format) in new[] { (".png", ImageFormat.Png), (".bmp", ImageFormat.Bmp), (".jpg", ImageFormat.Jpeg) })
            {
                string path = App.Temp(extension);
                App.Dialogs(() => app.Menu("画像を保存SToolStripMenuItem"), App.Choose(path));
                using (var saved = Image.FromFile(path))
                {
                    Assert.Equal(format, saved.RawFormat);
                    Assert.Equal(CGlobal.bmScrImg.Size, saved.Size);
                }
            }
        }
    }

    [Fact]
    public void CsvExportsReplaceAnExistingFile()
    {
        using (var app = new App())
        {
            app.Load();
            app.Tool("Point");
            app.Click(10, 20);
            app.Tool("Diagonal");
            app.Click(0, 0);
            app.Click(30, 40);
            // Both exports are read back as Shift_JIS.
            Encoding sjis = Encoding.GetEncoding("shift_jis");
            // Each tuple holds the menu item, the prefix of the title line, the header line and
            // one expected quoted row. The point at 10,20 reads Y -20.00. The diagonal from 0,0 to
            // 30,40 is 50.00, a 3-4-5 triangle, and it joins points 2 and 3 because point 1 was
            // the first click.
            foreach (var (menu, title, header, row) in new[] {
                ("ポイントデータPToolStripMenuItem", "ポイントデータ_", "\"ポイント\",\"項目\",\"X位置\",\"Y位置\",\"単位\"", "\"1\",\"点指定\",\"10.00\",\"-20.00\",\"mm\""),
                ("測定データMToolStripMenuItem", "測定データ_", "\"項目\",\"ポイント\",\"測定値\",\"単位\"", "\"長さ\",\"2,3\",\"50.00\",\"mm\"") })
            {
                string path = App.Temp(".csv");
                File.WriteAllText(path, "old table");
                // Choosing an existing path replaces the old content rather than appending to it;
                // a message box then follows and is answered with OK.
                App.Dialogs(() => app.Menu(menu), App.Choose(path), App.Press("OK"));
                string[] lines = File.ReadAllLines(path, sjis);
                Assert.DoesNotContain("old table", lines);
                Assert.StartsWith(title, lines[0]);
                Assert.Equal(header, lines[1]);
                Assert.Contains(row, lines);
            }
        }
    }
}
