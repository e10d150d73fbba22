/*
 * Keeps an off-screen bitmap the size of a control's client area. Callers draw through Graphics,
 * then Refresh copies the bitmap onto the control at once. The Paint handler copies it again
 * whenever the control repaints. Dispose detaches the handler and then frees the Graphics and the
 * bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClickMeasure.Drawing
{
    /// <summary>
    /// コントロール用のオフスクリーン描画領域
    /// Graphics に描いたものを Refresh でコントロールに映し、再描画時（他のウィンドウに隠れた後など）にも描き直す
    /// </summary>
    public class DoubleImageBuffer : IDisposable
    {
        private readonly Control control;
        private readonly Bitmap bitmap;

        public Graphics Graphics { get; }

        public DoubleImageBuffer(Control control)
        {
            this.control = control;
            // Bitmap rejects a zero width or height, so a collapsed control still gets a 1×1
            // bitmap. The size is fixed here and does not follow later resizes.
            bitmap = new Bitmap(Math.Max(1, control.ClientSize.Width), Math.Max(1, control.ClientSize.Height));
            Graphics = Graphics.FromImage(bitmap);
            control.Paint += Control_Paint;
        }

        public void Refresh()
        {
            using (Graphics g = control.CreateGraphics())
            {
                g.DrawImageUnscaled(bitmap, 0, 0);
            }
        }

        private void Control_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawImageUnscaled(bitmap, 0, 0);
        }

        public void Dispose()
        {
            // The handler is detached first so that a later repaint cannot draw a bitmap that has
            // already been freed.
            control.Paint -= Control_Paint;
            Graphics.Dispose();
            bitmap.Dispose();
        }
    }
}
