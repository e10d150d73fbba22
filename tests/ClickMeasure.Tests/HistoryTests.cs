/*
 * Checks row deletion and the undo/redo history of the main form through the App harness. Each
 * state is compared pixel by pixel with the working bitmap captured when it was current. Counts
 * come from the grids and from the form's undoStates list. Shortcuts go through ProcessCmdKey and
 * deletes through the grid's OnKeyDown, both called by name.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ClickMeasure;
using Xunit;

/// <summary>Deleting grid rows, undo and redo.</summary>
public class HistoryTests
{
    /// <summary>
    /// Copies the bitmap as 32-bit ARGB, one int per pixel row after row, so two states can be
    /// compared with Assert.Equal. At 32 bits a row is width × 4 bytes with no padding, so the
    /// count matches the locked data.
    /// </summary>
    private static int[] Pixels(Bitmap bitmap)
    {
        BitmapData data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
        var pixels = new int[bitmap.Width * bitmap.Height];
        Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
        bitmap.UnlockBits(data);
        return pixels;
    }

    /// <summary>
    /// Builds a key-down window message for the form's handle and hands the keys to ProcessCmdKey,
    /// as a real shortcut would.
    /// </summary>
    private static void Key(App app, Keys keys) =>
        App.Call(app.Form, "ProcessCmdKey", Message.Create(app.Form.Handle, 0x0100, System.IntPtr.Zero, System.IntPtr.Zero), keys);

    /// <summary>
    /// Selects only the given row and presses Delete in that grid. It then pumps pending messages
    /// so the deletion finishes before the grid is read.
    /// </summary>
    private static void Delete(App app, DataGridView grid, int row)
    {
        grid.ClearSelection();
        grid.Rows[row].Selected = true;
        App.Call(grid, "OnKeyDown", new KeyEventArgs(Keys.Delete));
        Application.DoEvents();
    }

    /// <summary>
    /// Length of the history list the form holds under the given name.
    /// </summary>
    private static int Steps(App app, string list) => app.Field<IList>(list).Count;

    [Fact]
    public void UndoAndRedoReplayEveryEditPixelForPixel()
    {
        using (var app = new App())
        {
            app.Load();
            var undo = app.Field<ToolStripButton>("tsbUndo");
            var redo = app.Field<ToolStripButton>("tsbRedo");
            Assert.False(undo.Enabled || redo.Enabled);
            app.Tool("Point");
            app.Click(10, 10);
            int[] pointA = Pixels(CGlobal.bmScrImg);
            app.Click(60, 40);
            int[] pointB = Pixels(CGlobal.bmScrImg);
            // Selecting rows 0 and 1 makes Diagonal measure between them: (10,10) to (60,40) is
            // sqrt(50² + 30²) = 58.31.
            app.Pick(0, 1);
            app.Tool("Diagonal");
            int[] length = Pixels(CGlobal.bmScrImg);
            Assert.NotEqual(pointB, length);
            Delete(app, app.MeasureGrid, 0);
            Assert.Equal(0, app.MeasureGrid.RowCount);
            Assert.True(undo.Enabled);

            undo.PerformClick();
            Assert.Equal(new[] { "長さ", "1,2", "58.31", "mm" }, app.MeasureRow(0));
            // The first undo restored the measurement; this one removes it, returning to two
            // points and Point mode.
            Key(app, Keys.Control | Keys.Z);
            Assert.Equal((0, 2, "Point"), (app.MeasureGrid.RowCount, app.PointGrid.RowCount, CGlobal.gsMode));
            Assert.Equal(pointB, Pixels(CGlobal.bmScrImg));
            Key(app, Keys.Control | Keys.Z);
            Assert.Equal(1, app.PointGrid.RowCount);
            Assert.Equal(pointA, Pixels(CGlobal.bmScrImg));

            Key(app, Keys.Control | Keys.Y);
            Assert.Equal(pointB, Pixels(CGlobal.bmScrImg));
            // Ctrl+Y and Ctrl+Shift+Z both redo one step.
            Key(app, Keys.Control | Keys.Shift | Keys.Z);
            Assert.Equal(length, Pixels(CGlobal.bmScrImg));
            Assert.Equal(1, app.MeasureGrid.RowCount);
            redo.PerformClick();
            Assert.Equal(0, app.MeasureGrid.RowCount);
            Assert.False(redo.Enabled);

            // An edit that changes nothing is no step.
            int steps = Steps(app, "undoStates");
            app.Tool("Diagonal");
            app.Tool("Diagonal");
            Assert.Equal(steps, Steps(app, "undoStates"));
        }
    }

    [Fact]
    public void HistoryKeepsTheLastFiftyStepsWithinItsBudget()
    {
        using (var app = new App())
        {
            app.Load();
            app.Tool("Point");
            for (int i = 0; i < 60; i++) app.Click(i * 4, i * 3);
            // 60 clicks make 60 steps but only the last 50 are kept, within 128 MiB, so 50 undos
            // leave 10 points.
            Assert.Equal(50, Steps(app, "undoStates"));
            Assert.True((long)App.Call(app.Form, "HistoryBytes") <= 128L * 1024 * 1024);
            for (int i = 0; i < 50; i++) Key(app, Keys.Control | Keys.Z);
            Assert.Equal(10, app.PointGrid.RowCount);
        }
    }

    [Fact]
    public void DeletedPointRowsLeaveTheOthersMeasurableAndComeBackOnUndo()
    {
        using (var app = new App())
        {
            app.Load();
            app.Tool("Point");
            app.Click(10, 10);
            app.Click(20, 20);
            app.Click(50, 60);
            Delete(app, app.PointGrid, 1);
            // Deleting row 1 keeps the original numbers 1 and 3 on the remaining rows.
            Assert.Equal(new[] { "1", "3" }, new[] { app.PointRow(0)[0], app.PointRow(1)[0] });
            app.Pick(0, 1);
            app.Tool("Diagonal");
            // Points 1 and 3: (10,10) to (50,60) is sqrt(40² + 50²) = 64.03.
            Assert.Equal(new[] { "長さ", "1,3", "64.03", "mm" }, app.MeasureRow(0));
            Key(app, Keys.Control | Keys.Z);
            Key(app, Keys.Control | Keys.Z);
            // The first undo removes the measurement, and the second brings the deleted row back
            // in its place.
            Assert.Equal(new[] { "1", "2", "3" }, Enumerable.Range(0, 3).Select(i => app.PointRow(i)[0]));
        }
    }
}
