using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClickMeasure;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the real main window the way a user does: toolbar buttons, menu items, mouse events on
/// the image panel, keys and the modal dialogs that open on the way.
/// </summary>
internal sealed class App : IDisposable
{
    private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
    public static readonly string SettingsFile = Path.Combine(Application.StartupPath, Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".xml");

    public readonly frmMain Form;
    /// <summary>Canvas position of the loaded picture's top-left pixel.</summary>
    public Point Origin;

    /// <summary>A fresh program: CGlobal back to its start values and, unless kept, no settings file.</summary>
    public App(bool keepSettings = false)
    {
        foreach (FieldInfo field in typeof(CGlobal).GetFields(Any).Where(f => !f.IsLiteral))
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        typeof(CGlobal).TypeInitializer.Invoke(null, null);
        if (!keepSettings) File.Delete(SettingsFile);
        Form = new frmMain();
        Form.Show();
        Application.DoEvents();
    }

    public void Dispose()
    {
        if (!Form.IsDisposed) Dialogs(() => Form.Close());
        Application.DoEvents();
        File.Delete(SettingsFile);
    }

    public static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, Any).GetValue(owner);
    public T Field<T>(string name) => Field<T>(Form, name);

    public static object Call(object owner, string method, params object[] args)
    {
        for (Type type = owner.GetType(); type != null; type = type.BaseType)
        {
            MethodInfo info = type.GetMethods(Any).FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
            if (info != null) return info.Invoke(owner, args);
        }
        throw new MissingMethodException(method);
    }

    /// <summary>Lets the window system deliver its events for a while.</summary>
    public static void Pump(int milliseconds)
    {
        for (DateTime until = DateTime.Now.AddMilliseconds(milliseconds); DateTime.Now < until; System.Threading.Thread.Sleep(10)) Application.DoEvents();
    }

    public const string CalibrationQuestion = "校正データを変更するとこれまで測定したデータは消去されます。\nよろしいですか？";

    /// <summary>
    /// A new file name in a folder of its own. Mono's file dialog can hang when it closes while it
    /// still makes thumbnails of the pictures in the folder it shows, so folders stay near empty.
    /// </summary>
    public static string Temp(string extension) => Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName, "file" + extension);

    public static string SavePicture(Bitmap picture)
    {
        string path = Temp(".png");
        picture.Save(path);
        return path;
    }

    /// <summary>Loads a picture as a file dropped on the window; without one, a grey picture.</summary>
    public void Load(Bitmap picture) => Drop(new[] { SavePicture(picture) });

    public void Load(int width = 301, int height = 201)
    {
        using (Bitmap picture = Picture(width, height, Color.Gray)) Load(picture);
    }

    /// <summary>A picture of one colour with whatever draw adds.</summary>
    public static Bitmap Picture(int width, int height, Color background, Action<Graphics> draw = null)
    {
        var picture = new Bitmap(width, height);
        using (Graphics g = Graphics.FromImage(picture))
        {
            g.Clear(background);
            draw?.Invoke(g);
        }
        return picture;
    }

    /// <summary>What a control shows on screen.</summary>
    public static Bitmap Shown(Control control)
    {
        var shown = new Bitmap(control.Width, control.Height);
        control.DrawToBitmap(shown, new Rectangle(Point.Empty, control.Size));
        return shown;
    }

    public List<string> Drop(string[] files, params Action<Form>[] answers)
    {
        var shown = Dialogs(() => Call(Form, "OnDragDrop", new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.All, DragDropEffects.All)), answers);
        Origin = new Point(CGlobal.giRefXPos, CGlobal.giRefYPos);
        return shown;
    }

    public double Zoom => Field<double>("viewZoom");
    public Panel Image => Field<Panel>("pnlImgBase");

    /// <summary>Panel position of a picture pixel at the current scroll and zoom.</summary>
    public Point ToPanel(int x, int y) => new Point((int)Math.Round((Origin.X + x - CGlobal.giScrXPos) * Zoom), (int)Math.Round((Origin.Y + y - CGlobal.giScrYPos) * Zoom));

    public void Mouse(string name, Point at, MouseButtons button = MouseButtons.None, int delta = 0)
    {
        Call(Image, "On" + name, new MouseEventArgs(button, name == "MouseWheel" ? 0 : 1, at.X, at.Y, delta));
        Application.DoEvents();
    }

    /// <summary>Moves to a picture pixel and clicks it.</summary>
    public void Click(int x, int y, MouseButtons button = MouseButtons.Left)
    {
        Point at = ToPanel(x, y);
        Mouse("MouseMove", at);
        Mouse("MouseDown", at, button);
        Mouse("MouseUp", at, button);
    }

    public void Drag(Point from, Point to, MouseButtons button, int steps)
    {
        Mouse("MouseDown", from, button);
        for (int i = 1; i <= steps; i++)
            Mouse("MouseMove", new Point(from.X + (to.X - from.X) * i / steps, from.Y + (to.Y - from.Y) * i / steps), button);
        Mouse("MouseUp", to, button);
    }

    /// <summary>Clicks the toolbar button whose Tag is the mode.</summary>
    public void Tool(string tag)
    {
        Field<ToolStrip>("tsItemMenu").Items.Cast<ToolStripItem>().Concat(Field<ToolStrip>("tsItemMenu2").Items.Cast<ToolStripItem>())
            .Single(item => item is ToolStripButton && (string)item.Tag == tag).PerformClick();
        Application.DoEvents();
    }

    public void Menu(string name)
    {
        Field<ToolStripMenuItem>(name).PerformClick();
        Application.DoEvents();
    }

    public DataGridView PointGrid => Field<DataGridView>("dgvPointData");
    public DataGridView MeasureGrid => Field<DataGridView>("dgvMeasData");
    public static string[] Row(DataGridView grid, int index) => grid.Rows[index].Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray();
    public string[] PointRow(int index) => Row(PointGrid, index < 0 ? PointGrid.RowCount + index : index);
    public string[] MeasureRow(int index) => Row(MeasureGrid, index < 0 ? MeasureGrid.RowCount + index : index);

    /// <summary>Selects point rows and clicks the header of the last, as picking points in the grid does.</summary>
    public void Pick(params int[] rows)
    {
        PointGrid.ClearSelection();
        foreach (int row in rows) PointGrid.Rows[row].Selected = true;
        Call(PointGrid, "OnRowHeaderMouseClick", new DataGridViewCellMouseEventArgs(-1, rows.Last(), 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
        Application.DoEvents();
    }

    public Color Pixel(int x, int y) => CGlobal.bmScrImg.GetPixel(Origin.X + x, Origin.Y + y);

    /// <summary>
    /// Runs the action and answers, in order, each modal window that opens meanwhile. Returns what
    /// each showed: a message box's text, else the window's title. A window with no answer left is
    /// closed and reported as unexpected.
    /// </summary>
    public static List<string> Dialogs(Action action, params Action<Form>[] answers)
    {
        var shown = new List<string>();
        var handled = new HashSet<Form>();
        var pending = new List<Action<Form>>(answers);
        var timer = new Timer { Interval = 30 };
        DateTime start = DateTime.Now;
        timer.Tick += delegate
        {
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !handled.Contains(f));
            if (DateTime.Now - start > TimeSpan.FromSeconds(20))
            {
                // A window left open would stop the test run: close it and fail.
                shown.Add("unexpected");
                Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal)?.Close();
                return;
            }
            if (dialog == null) return;
            handled.Add(dialog);
            Action<Form> answer = pending.Count > 0 ? pending[0] : f => { shown.Add("unexpected"); f.Close(); };
            if (pending.Count > 0) pending.RemoveAt(0);
            dialog.BeginInvoke((Action)delegate
            {
                FieldInfo text = dialog.GetType().GetField("msgbox_text", Any);
                int index = shown.Count;
                shown.Add(text != null ? (string)text.GetValue(dialog) : dialog.Text);
                try { answer(dialog); }
                catch (InvalidOperationException)
                {
                    // Its buttons are not there yet: answer it on a later tick.
                    shown.RemoveAt(index);
                    handled.Remove(dialog);
                    pending.Insert(0, answer);
                }
            });
        };
        timer.Start();
        try { action(); Application.DoEvents(); }
        finally { timer.Dispose(); }
        Assert.DoesNotContain("unexpected", shown);
        Assert.Empty(pending);
        return shown;
    }

    /// <summary>Presses the button with this text (message boxes say OK, Yes, No).</summary>
    public static Action<Form> Press(string text) => dialog => All(dialog).OfType<Button>().First(b => b.Text == text).PerformClick();

    public static IEnumerable<Control> All(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

    /// <summary>Types a path into a file dialog and presses its Open or Save button.</summary>
    public static Action<Form> Choose(string path) => dialog =>
    {
        All(dialog).OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).First().Text = path;
        // Let the dialog finish the thumbnails of its folder first: closing while it makes them
        // hangs Mono's file dialog.
        Pump(1000);
        All(dialog).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
    };

    /// <summary>Sets a dialog's text box or combo box by its field name.</summary>
    public static void Type(Form dialog, string field, string text) => Field<Control>(dialog, field).Text = text;
}
