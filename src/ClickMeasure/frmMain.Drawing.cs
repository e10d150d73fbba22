/*
 * Drawing, view and editing helpers for the main measurement form, all working on bitmaps and
 * counters shared through CGlobal. Points, arcs, lines, curves, reference crosses and text are
 * drawn permanently into CGlobal.bmScrImg; each such call increments imageRevision and calls
 * ReDrawImg to repaint the main view at the current scroll offset and viewZoom. The auxiliary
 * line, its text and the selection circles go only to the main double buffer or to the bmSelMrkImg
 * copy, so they leave the drawing untouched. Clicked image coordinates are converted through
 * CalibDpi into rows of the point grid. Edits run through ExecuteEdit, which snapshots state for
 * undo and redo, trims the history and rebuilds the thumbnail when the drawing bitmap changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Linq;

namespace ClickMeasure
{
    public partial class frmMain: Form
    {
        /// <summary>
        /// Scales the whole of CGlobal.bmScrImg into a new bitmap the size of picSubImage and shows
        /// it as the thumbnail. The image is stretched to fill the control, so the aspect ratio is
        /// not kept. ExecuteEdit calls this after an edit that changed the drawing bitmap.
        /// </summary>
        private bool ReDrawSubImg()
        {
            try {
                // The source is the entire drawing bitmap and the destination the whole control,
                // so a 1600x900 image in a 200x150 control is scaled by 0.125 horizontally and 1/6
                // vertically.
                Rectangle rcScr = new Rectangle(0, 0, CGlobal.bmScrImg.Width, CGlobal.bmScrImg.Height);
                Rectangle rcPic = new Rectangle(0, 0, picSubImage.Width, picSubImage.Height);
                //メモリービットマップ
                Bitmap bmMemoImg = new Bitmap(picSubImage.Width, picSubImage.Height);
                //パスの描画をきれいにする
                CGlobal.gImg = Graphics.FromImage(bmMemoImg);
                // Bicubic interpolation keeps the reduced thumbnail smooth when many source pixels
                // fall onto one target pixel.
                CGlobal.gImg.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                CGlobal.gImg.DrawImage(CGlobal.bmScrImg, rcPic, rcScr, GraphicsUnit.Pixel);
                //Graphicsオブジェクトのリソースを解放する
                CGlobal.gImg.Dispose();
                //VS2005以降では、使用後はDisposeすべし
                Image iOld = picSubImage.Image;
                // The new bitmap is assigned before the old one is disposed, so the control never
                // holds a disposed image while it may repaint.
                picSubImage.Image = bmMemoImg;
                if (iOld != null)
                {
                    iOld.Dispose();
                }
                return true;
            }
            catch (Exception e)
            {
                // Any failure, including a zero-sized control that makes new Bitmap throw, shows
                // the exception details and exits the application. Application.Exit does not end
                // the method, so false is still returned to the caller. The other catch blocks in
                // this file follow the same pattern.
                MessageBox.Show("エラーが発生しました。\n" + e.Message + "\n" + e.Source + "\n" + e.Data, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return false;
            }
        }

        /// <summary>
        /// Copies the part of the thumbnail that lies under the picViewPoint control into a bitmap
        /// of the control's own size, pixel for pixel, and shows it there with a red frame. The
        /// control's position within its parent therefore selects which region of the thumbnail is
        /// shown.
        /// </summary>
        private bool ViewPointImg()
        {
            try
            {
                // There is nothing to copy before a thumbnail exists, and returning true treats
                // this case as success.
                if (picSubImage.Image == null)
                {
                    return true;
                }
                //取り込み範囲
                Rectangle rcSrc = new Rectangle(picViewPoint.Left,
                                                picViewPoint.Top,
                                                picViewPoint.Width,
                                                picViewPoint.Height);
                // When ViewportUnchanged reports the same region, the bitmap already shown is kept
                // and no new one is allocated.
                if (ViewportUnchanged(rcSrc)) {
                    return true;
                }
                // The Math.Max(1, …) calls below keep the bitmap at least 1x1, because Bitmap
                // rejects zero dimensions when the control has collapsed.
                Rectangle rcDst = new Rectangle(0, 0, picViewPoint.Width, picViewPoint.Height);
                // The frame rectangle is one pixel smaller than the bitmap so its right and bottom
                // edges land on the last column and row instead of just outside the bitmap.
                Rectangle rcLine = new Rectangle(0, 0, picViewPoint.Width - 1, picViewPoint.Height - 1);

                //メモリービットマップ
                CGlobal.bmViewPoint = new Bitmap(Math.Max(1, picViewPoint.Width), Math.Max(1, picViewPoint.Height));
                //パスの描画をきれいにする
                CGlobal.gImg = Graphics.FromImage(CGlobal.bmViewPoint);
                // メモリーに画像をコピーする
                CGlobal.gImg.DrawImage(picSubImage.Image, rcDst, rcSrc, GraphicsUnit.Pixel);
                //外枠を引く
                CGlobal.gImg.DrawRectangle(Pens.Red, rcLine);
                //Graphicsオブジェクトのリソースを解放する
                CGlobal.gImg.Dispose();
                //VS2005以降では、使用後はDisposeすべし
                Image iOld = picViewPoint.Image;
                // From here on, CGlobal.bmViewPoint and the control hold the same bitmap.
                // ReleaseImages relies on this when it disposes only the control's image and then
                // clears the field.
                picViewPoint.Image = CGlobal.bmViewPoint;
                if (iOld != null)
                {
                    iOld.Dispose();
                }
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("エラーが発生しました。\n" + e.Message + "\n" + e.Source + "\n" + e.Data, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return false;
            }
        }

        /// <summary>
        /// Repaints the main view from CGlobal.bmSelMrkImg, the copy that carries the selection
        /// circles, instead of from the plain drawing. The source window starts at image point (iX,
        /// iY) and is picImage's size divided by viewZoom. At zoom 2, an 800x600 view therefore
        /// shows a 400x300 region magnified.
        /// </summary>
        private bool ReDrawImgMrk(int iX,int iY, int iW, int iH)
        {
            try {
                RectangleF rcSrc = new RectangleF(iX, iY, (float)(picImage.Width / viewZoom), (float)(picImage.Height / viewZoom));
                Rectangle rcDst = new Rectangle(0, 0, picImage.Width, picImage.Height);

                CGlobal.gImg = CGlobal.imgMainDoubleBuffer.Graphics;
                // Clearing first matters when the window reaches past the bitmap edges, for
                // example after FitImage sets a negative offset. Those areas then show the
                // control's back colour instead of leftovers from the previous frame.
                CGlobal.gImg.Clear(picImage.BackColor);
                CGlobal.gImg.DrawImage(CGlobal.bmSelMrkImg, rcDst, rcSrc, GraphicsUnit.Pixel);
                CGlobal.imgMainDoubleBuffer.Refresh();
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("エラーが発生しました。\n" + e.Message + "\n" + e.Source + "\n" + e.Data, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return false;
            }
        }

        /// <summary>
        /// ポイントデータ格納
        /// </summary>
        private bool SetPointData(string sItem, int iX, int iY)
        {
            // Appends a row to the point grid. X and Y are measured from the reference point
            // stored by SetRefPoint, converted by CalibDpi with calibration entry giCalData and
            // divided by gdZoom. Angle 0 selects the X factor and 90 the Y factor. Y is negated so
            // that points above the reference come out positive, because image rows grow downward.
            // Example: iX 150, giRefXPos 100, X factor 0.1 and gdZoom 1 give 5, formatted with
            // gsDigit.
            dgvPointData.Rows.Add();
            CGlobal.giPntRows = dgvPointData.RowCount - 1;
            dgvPointData[0, CGlobal.giPntRows].Value = (CGlobal.giPointNoCnt + 1).ToString();   //No.
            dgvPointData[1, CGlobal.giPntRows].Value = sItem;                                   //項目
            dgvPointData[2, CGlobal.giPntRows].Value = (CalibDpi(iX - CGlobal.giRefXPos, CGlobal.gdCalibrationXData[CGlobal.giCalData], CGlobal.gdCalibrationYData[CGlobal.giCalData], 0) / CGlobal.gdZoom).ToString(CGlobal.gsDigit);//相対座標X           
            dgvPointData[3, CGlobal.giPntRows].Value = (CalibDpi(iY - CGlobal.giRefYPos, CGlobal.gdCalibrationXData[CGlobal.giCalData], CGlobal.gdCalibrationYData[CGlobal.giCalData], 90) / CGlobal.gdZoom * -1).ToString(CGlobal.gsDigit);//相対座標Y
            dgvPointData[4, CGlobal.giPntRows].Value = CGlobal.gsCalibrationMeasurement[CGlobal.giCalData];//単位

            // The row number was written as count + 1 before this increment, so numbering starts
            // at 1 and giPointNoCnt afterward equals the number just written.
            CGlobal.giPointNoCnt++;
            CGlobal.giPointNo[CGlobal.giPointCount] = CGlobal.giPointNoCnt;//一時記憶
            // The raw, uncalibrated image coordinates are stored under the grid row index, whereas
            // giPointNo above is indexed by giPointCount.
            CGlobal.giRecPointDataX[CGlobal.giPntRows] = iX;//一時記憶
            CGlobal.giRecPointDataY[CGlobal.giPntRows] = iY;//一時記憶
            //最終行を表示する
            dgvPointData.FirstDisplayedScrollingRowIndex = dgvPointData.Rows.Count - 1;
            return true;
        }

        /// <summary>
        /// 計測データ格納
        /// </summary>
        private bool SetMeasData(string sItem, string sPoint, string sVal, string sUnit)
        {
            // Follows the same pattern for the measurement grid. The new last row takes the
            // caller's already formatted strings, giMeasRows records its index and the grid
            // scrolls to keep it visible.
            dgvMeasData.Rows.Add();
            CGlobal.giMeasRows = dgvMeasData.RowCount - 1;
            dgvMeasData[0, CGlobal.giMeasRows].Value = sItem;  //項目
            dgvMeasData[1, CGlobal.giMeasRows].Value = sPoint; //座標
            dgvMeasData[2, CGlobal.giMeasRows].Value = sVal;   //数値
            dgvMeasData[3, CGlobal.giMeasRows].Value = sUnit;  //単位
            //最終行を表示する
            dgvMeasData.FirstDisplayedScrollingRowIndex = dgvMeasData.Rows.Count - 1;
            return true;
        }

        /// <summary>
        /// ポイント描画
        /// </summary>
        private bool SetPointImg(int iX, int iY)
        {
            // Draws an X-shaped marker centred on image point (iX, iY) into the persistent drawing
            // bitmap. Each arm reaches giPointerSize / 2 in integer division, so a size of 10
            // gives ±5 and a size of 7 gives ±3.
            try
            {
                //編集用ビットマップ
                using (Pen pName = new Pen(CGlobal.colPointerColor, 1))
                {
                    CGlobal.gImg = Graphics.FromImage(CGlobal.bmScrImg);
                    CGlobal.gImg.DrawLine(pName, iX - CGlobal.giPointerSize / 2, iY - CGlobal.giPointerSize / 2, iX + CGlobal.giPointerSize / 2, iY + CGlobal.giPointerSize / 2);
                    CGlobal.gImg.DrawLine(pName, iX + CGlobal.giPointerSize / 2, iY - CGlobal.giPointerSize / 2, iX - CGlobal.giPointerSize / 2, iY + CGlobal.giPointerSize / 2);
                    CGlobal.gImg.Dispose();
                    // Incrementing imageRevision lets ExecuteEdit detect that the drawing changed
                    // and rebuild the thumbnail. ReDrawImg then repaints the main view at the
                    // current scroll position.
                    imageRevision++;
                    ReDrawImg(CGlobal.giScrXPos, CGlobal.giScrYPos, CGlobal.giScrWid, CGlobal.giScrHgt);
                }
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("エラーが発生しました。\n" + e.Message + "\n" + e.Source + "\n" + e.Data, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return false;
            }
        }

        /// <summary>
        /// 円描画
        /// </summary>
        private bool SetCircleImg(int iX, int iY, int iR, float fSt, float fEd, Color colPt)
        {
            // Draws an arc of radius iR around (iX, iY) into the drawing bitmap. As with
            // Graphics.DrawArc, fSt is the start angle and fEd the sweep, both in degrees
            // clockwise from the positive X axis. For example, 0 and 360 draw a full circle, and 0
            // and 90 draw the lower-right quarter.
            try
            {
                using (Pen pName = new Pen(colPt, 1))
                {
                    //編集用ビットマップ
                    CGlobal.gImg = Graphics.FromImage(CGlobal.bmScrImg);
                    CGlobal.gImg.DrawArc(pName, iX - iR, iY - iR, iR * 2, iR * 2, fSt, fEd);
                    CGlobal.gImg.Dispose();
                    imageRevision++;
                    ReDrawImg(CGlobal.giScrXPos, CGlobal.giScrYPos, CGlobal.giScrWid, CGlobal.giScrHgt);
                }
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("エラーが発生しました。\n" + e.Message + "\n" + e.Source + "\n" + e.Data, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return false;
            }
        }

        /// <summary>
        /// 直線描写
        /// </summary>
        private bool SetLine(int iX1, int iY1, int iX2, int iY2, bool bounding = false, bool arrow = false)
        {
            // Draws a straight segment into the drawing bitmap in the line colour. bounding adds
            // an arrow head at the start and arrow adds one at the end, each an AdjustableArrowCap
            // giArrowSize wide and high. The pen is not in a using block, so it is disposed
            // explicitly after drawing.
            try
            {
                //編集用ビットマップ
                CGlobal.gImg = Graphics.FromImage(CGlobal.bmScrImg);
                System.Drawing.Pen pName = new System.Drawing.Pen(CGlobal.colLineColor, 1);
                if (bounding)
                {
                    // 始点の矢印を設定
                    pName.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                    pName.CustomStartCap = new System.Drawing.Drawing2D.AdjustableArrowCap(CGlobal.giArrowSize, CGlobal.giArrowSize);
                }
                if (arrow)
                {
                    // 終点の矢印を設定
                    pName.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                    pName.CustomEndCap = new System.Drawing.Drawing2D.AdjustableArrowCap(CGlobal.giArrowSize, CGlobal.giArrowSize);
                }
                CGlobal.gImg.DrawLine(pName, iX1, iY1, iX2, iY2);
                pName.Dispose();
                //Graphicsオブジェクトのリソースを解放する
                CGlobal.gImg.Dispose();
                imageRevision++;
                ReDrawImg(CGlobal.giScrXPos, CGlobal.giScrYPos, CGlobal.giScrWid, CGlobal.giScrHgt);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("エラーが発生しました。\n" + e.Message + "\n" + e.Source + "\n" + e.Data, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return false;
            }
        }

        /// <summary>
        /// ベジェ曲線描写
        /// </summary>
        private bool SetBezierLine(int iX1, int iY1, int iX2, int iY2, int iX3, int iY3, int iX4, int iY4, bool bStArrow, bool bEdArrow)
        {
            // Works like SetLine but draws a cubic Bezier curve. Points 1 and 4 are the ends,
            // while points 2 and 3 are control points that bend the curve without lying on it.
            // bStArrow and bEdArrow add the arrow heads.
            try
            {
                //編集用ビットマップ
                CGlobal.gImg = Graphics.FromImage(CGlobal.bmScrImg);
                System.Drawing.Pen pName = new System.Drawing.Pen(CGlobal.colLineColor, 1);
                if (bStArrow)
                {
                    // 始点の矢印を設定
                    pName.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                    pName.CustomStartCap = new System.Drawing.Drawing2D.AdjustableArrowCap(CGlobal.giArrowSize, CGlobal.giArrowSize);
                }
                if (bEdArrow)
                {
                    // 終点の矢印を設定
                    pName.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                    pName.CustomEndCap = new System.Drawing.Drawing2D.AdjustableArrowCap(CGlobal.giArrowSize, CGlobal.giArrowSize);
                }
                CGlobal.gImg.DrawBezier(pName, iX1, iY1, iX2, iY2, iX3, iY3, iX4, iY4);
                pName.Dispose();
                //Graphicsオブジェクトのリソースを解放する
                CGlobal.gImg.Dispose();
                imageRevision++;
                ReDrawImg(CGlobal.giScrXPos, CGlobal.giScrYPos, CGlobal.giScrWid, CGlobal.giScrHgt);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("エラーが発生しました。\n" + e.Message + "\n" + e.Source + "\n" + e.Data, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return false;
            }
        }

        /// <summary>
        /// 基準点描画
        /// </summary>
        private bool SetRefPoint(int iX, int iY)
        {
            // Stores the reference point first, so later SetPointData calls measure from it. It
            // then draws a cross with arms giPointerSize long in each direction and a circle of
            // diameter giPointerSize around the point.
            try
            {
                CGlobal.giRefXPos = iX;
                CGlobal.giRefYPos = iY;
                //編集用ビットマップ
                using (Pen pName = new Pen(CGlobal.colLineColor, 1))
                {
                    CGlobal.gImg = Graphics.FromImage(CGlobal.bmScrImg);
                    CGlobal.gImg.DrawLine(pName, iX, iY - CGlobal.giPointerSize, iX, iY + CGlobal.giPointerSize);
                    CGlobal.gImg.DrawLine(pName, iX - CGlobal.giPointerSize, iY, (iX + CGlobal.giPointerSize), iY);
                    CGlobal.gImg.DrawArc(pName, iX - CGlobal.giPointerSize / 2, iY - CGlobal.giPointerSize / 2, CGlobal.giPointerSize, CGlobal.giPointerSize, 0, 360);
                    CGlobal.gImg.Dispose();
                    imageRevision++;
                    ReDrawImg(CGlobal.giScrXPos, CGlobal.giScrYPos, CGlobal.giScrWid, CGlobal.giScrHgt);
                }
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("エラーが発生しました。\n" + e.Message + "\n" + e.Source + "\n" + e.Data, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return false;
            }
        }

        /// <summary>
        /// Shows or hides the rubber-band line from the last entered point to the mouse. The line
        /// is drawn only onto the main double buffer after ReDrawImg has repainted it, so it never
        /// enters the drawing bitmap and disappears at the next repaint; hiding just repaints
        /// without it. Returns false, without touching gbAuxFlag, when no image or buffer exists.
        /// </summary>
        private bool SetAuxLine(int iNo, bool bVisible)
        {
            if (CGlobal.bmScrImg == null || CGlobal.imgMainDoubleBuffer == null)
            {
                return false;
            }
            CGlobal.gbAuxFlag = bVisible;
            ReDrawImg(CGlobal.giScrXPos, CGlobal.giScrYPos, CGlobal.giScrWid, CGlobal.giScrHgt);
            if (bVisible)
            {
                // The last point is at index giPointCount - 1, and with no points yet this is
                // clamped to index 0.
                int iPointNo = Math.Max(0, CGlobal.giPointCount - 1);
                // Image coordinates become screen coordinates by subtracting the scroll offset and
                // multiplying by viewZoom; for example, point 150 with offset 100 at zoom 2 lands
                // at 100. The mouse position is used unchanged because it is already in screen
                // coordinates.
                Point prePoint = new Point((int)Math.Round((CGlobal.giPointDataX[iPointNo] - CGlobal.giScrXPos) * viewZoom),
                                           (int)Math.Round((CGlobal.giPointDataY[iPointNo] - CGlobal.giScrYPos) * viewZoom));
                CGlobal.imgMainDoubleBuffer.Graphics.DrawLine(
                    Pens.Red,
                    prePoint,
                    new Point(CGlobal.giMouseXPos, CGlobal.giMouseYPos));
                CGlobal.imgMainDoubleBuffer.Refresh();
            }
            return true;
        }

        /// <summary>
        /// Copies the drawing bitmap into bmSelMrkImg, disposing the previous copy, and draws a
        /// circle of radius giPointerSize around each (iX[i], iY[i]) on that copy. ReDrawImgMrk
        /// then shows the copy, so the circles never reach bmScrImg or the history. iY must have at
        /// least as many entries as iX.
        /// </summary>
        private bool SetSelectCircle(int[] iX, int[] iY)
        {
            try {
                ReplaceBitmap(ref CGlobal.bmSelMrkImg, (Bitmap)CGlobal.bmScrImg.Clone()); //バックアップ

                using (Pen pName = new Pen(CGlobal.colPointerColor, 1))
                {
                    //編集用ビットマップ
                    CGlobal.gImg = Graphics.FromImage(CGlobal.bmSelMrkImg);
                    for (int i = 0; i < iX.Length; i++)
                    {
                        CGlobal.gImg.DrawArc(pName, iX[i] - CGlobal.giPointerSize, iY[i] - CGlobal.giPointerSize, CGlobal.giPointerSize * 2, CGlobal.giPointerSize * 2, 0, 360);
                    }
                    CGlobal.gImg.Dispose();
                    ReDrawImgMrk(CGlobal.giScrXPos, CGlobal.giScrYPos, CGlobal.giScrWid, CGlobal.giScrHgt);
                }
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("エラーが発生しました。\n" + e.Message + "\n" + e.Source + "\n" + e.Data, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return false;
            }
        }

        /// <summary>
        /// Writes text into the drawing bitmap, rotated by fAng degrees about (iX, iY). The offset
        /// centres the text only roughly, assuming each character is iFontSize wide; size 12 with
        /// "abc" starts at (-18, -6) in integer arithmetic. The brush passed in is disposed here,
        /// so callers must hand over a brush they no longer need.
        /// </summary>
        private bool WriteString(int iX, int iY, string sStr, int iFontSize, float fAng, Brush bshCol)
        {
            try
            {
                //編集用ビットマップ
                CGlobal.gImg = Graphics.FromImage(CGlobal.bmScrImg);
                CGlobal.gImg.TranslateTransform(iX, iY);//回転中心
                CGlobal.gImg.RotateTransform(fAng);// 回転
                Font fName = new Font("Arial", iFontSize);
                CGlobal.gImg.DrawString(sStr, fName, bshCol, iFontSize * sStr.Length / 2 * -1, iFontSize / 2 * -1);
                fName.Dispose();
                bshCol.Dispose();
                CGlobal.gImg.Dispose();
                imageRevision++;
                ReDrawImg(CGlobal.giScrXPos, CGlobal.giScrYPos, CGlobal.giScrWid, CGlobal.giScrHgt);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("エラーが発生しました。\n" + e.Message + "\n" + e.Source + "\n" + e.Data, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return false;
            }
        }

        /// <summary>
        /// 補助線の文字描画
        /// </summary>
        private bool WriteAuxString(int iX, int iY, string sStr, int iFontSize, float fAng, Brush bshCol)
        {
            // Draws the text only on the main double buffer, like the auxiliary line, so it
            // vanishes at the next repaint. The two using blocks dispose the caller's brush and
            // the font at the end.
            using (bshCol)
            using (Font fName = new Font("Arial", iFontSize)) {
                ReDrawImg(CGlobal.giScrXPos, CGlobal.giScrYPos, CGlobal.giScrWid, CGlobal.giScrHgt);
                Graphics g = CGlobal.imgMainDoubleBuffer.Graphics;
                System.Drawing.Drawing2D.GraphicsState state = g.Save();
                try {
                    // Together, the three transforms place the text's local origin at the anchor's
                    // screen position, scale it by viewZoom so it matches the size WriteString
                    // would give in the bitmap, and rotate it about that origin.
                    g.TranslateTransform((float)((iX - CGlobal.giScrXPos) * viewZoom), (float)((iY - CGlobal.giScrYPos) * viewZoom));
                    g.ScaleTransform((float)viewZoom, (float)viewZoom);
                    g.RotateTransform(fAng);
                    g.DrawString(sStr, fName, bshCol, -iFontSize * sStr.Length / 2, -iFontSize / 2);
                }
                finally {
                    // Restoring the saved state in finally leaves the shared buffer Graphics free
                    // of these transforms for later drawing, even if DrawString throws.
                    g.Restore(state);
                }
                CGlobal.imgMainDoubleBuffer.Refresh();
            }
            return true;
        }

        /// <summary>
        /// 画素数変換(pixel-> mm)計算
        /// </summary>
        private double CalibDpi(double pixelValue, double dpiX, double dpiY, double angle)
        {
            // Scales a pixel distance by the calibration factors combined for a direction. Angle 0
            // gives pixelValue × dpiX, and 90 gives about pixelValue × dpiY because the cosine
            // leaves a tiny remainder. At 45 with factors 0.1 and 0.2 the result is pixelValue ×
            // √(0.005 + 0.02), about pixelValue × 0.158.
            double thetaRadians = angle * Math.PI / 180;
            return pixelValue * Math.Sqrt(Math.Pow(dpiX * Math.Cos(thetaRadians), 2) + Math.Pow(dpiY * Math.Sin(thetaRadians), 2));
        }

        /// <summary>
        /// 2点から角度を求める
        /// </summary>
        private double AngleCalc(int iPntX1, int iPntY1, int iPntX2, int iPntY2)
        {
            // Returns the direction from point 1 to point 2 in degrees, between −180 and 180, with
            // counter-clockwise positive as on paper. The Y difference is taken as first minus
            // second because image rows grow downward. For example, (0,0) to (10,-10) gives
            // atan2(10, 10) = 45.
            return Math.Atan2(iPntY1 - iPntY2, iPntX2 - iPntX1) * 180.0 / Math.PI;
        }

        private void SetWriteText(string sText, string sUnit)
        {
            // The unit is appended to the text only when gbMeasurementUnit is set.
            if (!CGlobal.gbMeasurementUnit)
            {
                sUnit = "";
            }
            txtText.Text = sText + sUnit;
        }

        private void InitializeEditingTools()
        {
            // Sets labels and tooltips and wires up events. Built-in row deletion is turned off on
            // both grids so the Delete key reaches GridDeleteKey, which removes rows inside
            // ExecuteEdit and thereby keeps them in the undo history.
            画像をクリップボードから読込みCToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+V";
            tsbClipBoarsPaste.ToolTipText = "画像をクリップボードから読込 (Ctrl+V)";
            tsbUndo.Text = "元に戻す";
            tsbUndo.ToolTipText = "元に戻す (Ctrl+Z)";
            tsbRedo.Text = "やり直す";
            tsbRedo.ToolTipText = "やり直す (Ctrl+Y / Ctrl+Shift+Z)";
            tsbZoomMinus.Text = "縮小";
            tsbZoomPlus.Text = "拡大";
            tsbZoom100.Text = "100%表示";
            tsbZoom100.ToolTipText = "100%表示（原寸表示）";
            tsbZoomFull.Text = "画像全体を表示";
            tsbZoomFull.ToolTipText = "画像全体を表示領域に合わせる";
            tsbFullSize.CheckOnClick = false;
            tsbZoom.CheckOnClick = false;
            pnlImgBase.MouseWheel += picImage_MouseWheel;
            // Losing mouse capture, for example when the button is released outside the control,
            // ends a viewport drag so gbViewDrag is not left set.
            picViewPoint.MouseCaptureChanged += delegate {
                if (!picViewPoint.Capture) {
                    CGlobal.gbViewDrag = false;
                }
            };
            dgvPointData.KeyDown += GridDeleteKey;
            dgvMeasData.KeyDown += GridDeleteKey;
            dgvPointData.AllowUserToDeleteRows = false;
            dgvMeasData.AllowUserToDeleteRows = false;
            UpdateImageControls();
        }

        private void UpdateImageControls()
        {
            // Enables or disables the toolbar buttons and the image-dependent menu and tool items
            // according to gbImageLoadFlag. Undo and redo are skipped here because
            // UpdateHistoryControls, called below, sets them.
            foreach (ToolStripButton item in tsItemMenu.Items.OfType<ToolStripButton>()) {
                if (item != tsbUndo && item != tsbRedo) {
                    item.Enabled = CGlobal.gbImageLoadFlag;
                }
            }
            foreach (ToolStripItem item in new ToolStripItem[] {
                tsbText, txtText, tscTextAngle, tsbCalib, tscCalib, tslZoomLabel,
                入力ToolStripMenuItem, 計測ToolStripMenuItem, 校正ToolStripMenuItem, 画像処理ToolStripMenuItem,
                画像を保存SToolStripMenuItem, cSVファイル書き出しEToolStripMenuItem}) {
                item.Enabled = CGlobal.gbImageLoadFlag;
            }
            UpdateHistoryControls();
            UpdateZoomControls();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Undo, redo and paste keys go back to normal processing when the focused control, or
            // any of its parents, is a text box or combo box, so those controls keep their own
            // text undo and paste. Otherwise Ctrl+V pastes an image, Ctrl+Z undoes and Ctrl+Y or
            // Ctrl+Shift+Z redoes, and returning true marks the key as consumed.
            if (keyData == (Keys.Z | Keys.Control) || keyData == (Keys.Y | Keys.Control) || keyData == (Keys.Z | Keys.Shift | Keys.Control)) {
                // Leave text-box editing shortcuts to the controls that own the focus.
                for (Control focused = Control.FromChildHandle(msg.HWnd); focused != null; focused = focused.Parent) {
                    if (focused is TextBoxBase || focused is ComboBox) {
                        return base.ProcessCmdKey(ref msg, keyData);
                    }
                }
            }
            if (keyData == (Keys.V | Keys.Control)) {
                for (Control focused = Control.FromChildHandle(msg.HWnd); focused != null; focused = focused.Parent) {
                    if (focused is TextBoxBase || focused is ComboBox) {
                        return base.ProcessCmdKey(ref msg, keyData);
                    }
                }
                画像をクリップボードから読込みCToolStripMenuItem_Click(this, EventArgs.Empty);
                return true;
            }
            // Reaching this point means the text-control check above did not claim the key, so the
            // form handles undo itself.
            if (keyData == (Keys.Z | Keys.Control)) {
                RestoreEdit(false);
                return true;
            }
            if (keyData == (Keys.Y | Keys.Control) || keyData == (Keys.Z | Keys.Shift | Keys.Control)) {
                RestoreEdit(true);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void UpdateImagePosition(int x, int y)
        {
            // Converts a position in the main view to image coordinates as the scroll offset plus
            // the position divided by viewZoom. Math.Round rounds halves to even, so x 101 at zoom
            // 2 gives 50.5 and then 50.
            CGlobal.giImgPtXPos = CGlobal.giScrXPos + (int)Math.Round(x / viewZoom);
            CGlobal.giImgPtYPos = CGlobal.giScrYPos + (int)Math.Round(y / viewZoom);
        }

        private void SetViewZoom(double value, Point anchor)
        {
            // Changes the zoom while keeping the image point under anchor fixed on screen. The
            // call is ignored when no image is loaded or the value is NaN or infinite; other
            // values are clamped to 0.05–32.
            if (!CGlobal.gbImageLoadFlag || double.IsNaN(value) || double.IsInfinity(value)) {
                return;
            }
            value = Math.Max(0.05, Math.Min(32.0, value));
            // For example, with zoom 1, offset 100 and anchor x 200, the anchor sits at image x
            // 300. At the new zoom of 2 the offset becomes 300 − 200/2 = 200, and 200 + 200/2 maps
            // back to 300.
            double anchorImageX = CGlobal.giScrXPos + anchor.X / viewZoom;
            double anchorImageY = CGlobal.giScrYPos + anchor.Y / viewZoom;
            // viewZoom must change between the two calculations, because the anchor's image
            // position uses the old zoom and the new offset uses the new one.
            viewZoom = value;
            CGlobal.giScrXPos = (int)Math.Round(anchorImageX - anchor.X / viewZoom);
            CGlobal.giScrYPos = (int)Math.Round(anchorImageY - anchor.Y / viewZoom);
            UpdateImagePosition(anchor.X, anchor.Y);
            UpdateZoomControls();
            ReDrawImg(CGlobal.giScrXPos, CGlobal.giScrYPos, CGlobal.giScrWid, CGlobal.giScrHgt);
            ReDrawZoom(CGlobal.bmScrImg);
        }

        private void UpdateZoomControls()
        {
            // The "0.#" format keeps at most one decimal, so 0.5 shows as 50% and 1/3 as 33.3%.
            tslZoomLabel.Text = (viewZoom * 100.0).ToString("0.#") + "%";
        }

        private void FitImage()
        {
            // Picks the largest zoom at which the whole image fits in both directions, then
            // centres the image. For example, an 800x600 view with a 1600x900 image gives min(0.5,
            // 0.667) = 0.5.
            if (!CGlobal.gbImageLoadFlag || picImage.Width < 1 || picImage.Height < 1) {
                return;
            }
            double fit = Math.Min(picImage.Width / (double)CGlobal.giImgWid, picImage.Height / (double)CGlobal.giImgHgt);
            SetViewZoom(fit, ViewCenter);
            // The offset is set again after SetViewZoom to centre the image, and it can be
            // negative. With the example above, X becomes 800 − 800 = 0 and Y becomes 450 − 600 =
            // −150, leaving equal 75-pixel bands above and below.
            CGlobal.giScrXPos = (int)Math.Round(CGlobal.bmScrImg.Width / 2.0 - picImage.Width / viewZoom / 2.0);
            CGlobal.giScrYPos = (int)Math.Round(CGlobal.bmScrImg.Height / 2.0 - picImage.Height / viewZoom / 2.0);
            ReDrawImg(CGlobal.giScrXPos, CGlobal.giScrYPos, CGlobal.giScrWid, CGlobal.giScrHgt);
        }

        private void PromptZoom()
        {
            if (!CGlobal.gbImageLoadFlag) {
                return;
            }
            // Asks for a zoom factor in a dialog. A blank entry cancels silently, while text that
            // does not parse or lies outside 0.05–32 shows a message and leaves the zoom
            // unchanged. A valid value is applied around the view centre. TryParse uses the
            // current culture's number format.
            using (frmInputValue input = new frmInputValue()) {
                input.MessageLabel("倍率入力", "倍率を入力してください（0.05～32、1 = 100%）。");
                input.ShowDialog(this);
                if (string.IsNullOrWhiteSpace(input.gsValue)) {
                    return;
                }
                double requested;
                if (!double.TryParse(input.gsValue, out requested) ||
                    double.IsNaN(requested) || double.IsInfinity(requested) ||
                    requested < 0.05 || requested > 32.0) {
                    MessageBox.Show("倍率は0.05～32の数値を入力してください。");
                    return;
                }
                SetViewZoom(requested, ViewCenter);
            }
            tsbZoom.Checked = false;
        }

        /// <summary>
        /// Swaps the bitmap held by target and disposes the old one unless it is the same object as
        /// the replacement. Passing null just releases the current bitmap.
        /// </summary>
        private static void ReplaceBitmap(ref Bitmap target, Bitmap replacement)
        {
            Bitmap old = target;
            target = replacement;
            if (old != null && !ReferenceEquals(old, replacement)) {
                old.Dispose();
            }
        }

        private void ReleaseImages()
        {
            // Disposes and clears the drawing, original and marker bitmaps, imgPic, and the images
            // shown in the two picture boxes.
            ReplaceBitmap(ref CGlobal.bmScrImg, null);
            ReplaceBitmap(ref CGlobal.bmScrOrgImg, null);
            ReplaceBitmap(ref CGlobal.bmSelMrkImg, null);
            if (CGlobal.imgPic != null) {
                CGlobal.imgPic.Dispose();
                CGlobal.imgPic = null;
            }
            Image oldSub = picSubImage.Image;
            picSubImage.Image = null;
            if (oldSub != null) {
                oldSub.Dispose();
            }
            Image oldZoom = picViewPoint.Image;
            picViewPoint.Image = null;
            if (oldZoom != null) {
                oldZoom.Dispose();
            }
            // bmViewPoint is cleared without disposing it, because after ViewPointImg it is the
            // same bitmap as picViewPoint's image, which was disposed above.
            CGlobal.bmViewPoint = null;
        }

        private void GridDeleteKey(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete) {
                return;
            }
            // Deletes the selected rows of the grid that raised the event, or the current row when
            // none is selected. Indices are sorted from high to low so earlier removals do not
            // shift later ones; rows 2 and 5 are removed as 5, then 2.
            DataGridView grid = (DataGridView)sender;
            var indices = grid.SelectedRows.Cast<DataGridViewRow>().Select(row => row.Index).OrderByDescending(i => i).ToArray();
            if (indices.Length == 0 && grid.CurrentRow != null) {
                indices = new[] { grid.CurrentRow.Index };
            }
            // Removal runs inside ExecuteEdit so it can be undone. giMeasRows is recomputed
            // because the measurement grid may have shrunk, and it stays at 0 when the grid is
            // empty.
            ExecuteEdit(delegate {
                foreach (int index in indices) {
                    grid.Rows.RemoveAt(index);
                }
                CGlobal.giMeasRows = Math.Max(0, dgvMeasData.RowCount - 1);
            });
            // Marking the key as handled and suppressed stops the grid from processing Delete any
            // further.
            e.Handled = true;
            e.SuppressKeyPress = true;
        }

        private void ExecuteEdit(Action action)
        {
            // Runs an edit and records the prior state for undo. Nested calls, history restores
            // and calls made before an image is loaded run the action directly, so one outer edit
            // produces one undo step.
            if (restoringHistory || !CGlobal.gbImageLoadFlag || editDepth > 0) {
                action();
                return;
            }
            // The state is captured before the action runs. editDepth is raised so that any
            // ExecuteEdit calls the action makes are treated as nested.
            EditState before = CaptureEdit();
            editDepth++;
            try {
                action();
            }
            finally {
                // Because this runs in finally, editDepth is restored and any partial change is
                // still recorded even when the action throws.
                editDepth--;
                if (before.HasChanged(this)) {
                    // A changed state becomes a new undo step and clears the redo list, as any new
                    // edit after an undo does.
                    undoStates.Add(before);
                    redoStates.Clear();
                    TrimHistory();
                    // The thumbnail is rebuilt only when the drawing changed: either the revision
                    // moved or one of the two bitmaps was replaced by another object. Edits that
                    // only touch the grids skip it.
                    if (before.Revision != imageRevision ||
                        !ReferenceEquals(before.Canvas, CGlobal.bmScrOrgImg) ||
                        !ReferenceEquals(before.Drawing, CGlobal.bmScrImg)) {
                        ReDrawSubImg();
                    }
                }
                UpdateHistoryControls();
            }
        }

        private void ResetHistory()
        {
            // Empties the undo and redo lists, drops the cached snapshot bitmaps and their
            // sources, then refreshes the undo and redo controls.
            undoStates.Clear();
            redoStates.Clear();
            snapshotImageSource = snapshotOriginalSource = null;
            snapshotImage = snapshotOriginal = null;
            UpdateHistoryControls();
        }

        private void TrimHistory()
        {
            // Keeps the undo and redo lists to at most 50 steps together and keeps their byte
            // total within HistoryBudget. The oldest undo step is dropped first, and the oldest
            // redo step only when no undo steps remain; with 50 undo and 1 redo, one undo step
            // goes. The break ends the loop when both lists are empty but HistoryBytes still
            // exceeds the budget.
            while (undoStates.Count + redoStates.Count > 50 || HistoryBytes() > HistoryBudget) {
                if (undoStates.Count > 0) {
                    undoStates.RemoveAt(0);
                }
                else if (redoStates.Count > 0) {
                    redoStates.RemoveAt(0);
                }
                else {
                    break;
                }
            }
        }
    }
}
