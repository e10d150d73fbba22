/*
 * Drives the image panel through key events alone. Key sends one key-down to the form and then
 * waits. The test checks that Enter records a point where the cursor is and that arrow keys nudge
 * the cursor by one pixel. It also checks that Escape drops a started measurement, so two later
 * clicks still measure cleanly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ClickMeasure;
using Xunit;

/// <summary>The keyboard over the image (Enter clicks through the user32 stand-in).</summary>
public class KeyboardTests
{
    private static void Key(App app, Keys key)
    {
        App.Call(app.Form, "OnKeyDown", new KeyEventArgs(key));
        // The click that Enter makes comes back from the X server.
        App.Pump(300);
    }

    [Fact]
    public void ArrowsMoveEnterClicksAndEscapeAbandons()
    {
        using (var app = new App())
        {
            app.Load();
            app.Tool("Point");
            Cursor.Position = app.Image.PointToScreen(app.ToPanel(20, 30));
            // Keys.None presses nothing; the key-down alone, with the cursor over the image, sets
            // gbImageEnter.
            Key(app, Keys.None);
            Assert.True(CGlobal.gbImageEnter);
            Key(app, Keys.Enter);
            Assert.Equal(new[] { "20.00", "-30.00" }, new[] { app.PointRow(-1)[2], app.PointRow(-1)[3] });
            // Right then Down moves the cursor one pixel each way, so the next point reads 21.00
            // and -31.00.
            Key(app, Keys.Right);
            Key(app, Keys.Down);
            Key(app, Keys.Enter);
            Assert.Equal(new[] { "21.00", "-31.00" }, new[] { app.PointRow(-1)[2], app.PointRow(-1)[3] });

            app.Tool("Diagonal");
            Key(app, Keys.Enter);
            Assert.True(CGlobal.gbMeasFlag);
            Key(app, Keys.Escape);
            Assert.False(CGlobal.gbMeasFlag);
            app.Click(40, 30);
            app.Click(40, 70);
            Assert.Equal("40.00", app.MeasureRow(-1)[2]);
        }
    }
}
