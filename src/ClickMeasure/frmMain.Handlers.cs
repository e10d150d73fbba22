/*
 * Handles the main form's mouse, menu, toolbar and grid events and the image drawing they trigger,
 * all through shared state in CGlobal. An image from a file or the clipboard is copied into
 * CGlobal.imgPic, then ImageView centres it on a black canvas (CGlobal.bmScrImg) at least as large
 * as the primary screen. ReDrawImg copies the visible part of that canvas into the main view's
 * double buffer, and ViewPointReDraw then moves the frame over the overview thumbnail to match.
 * Dragging that frame changes the scroll position and redraws, and ReDrawZoom shows a magnified
 * crop around the current image point. Loading an image or switching calibration clears both data
 * grids, which also rebuilds their columns.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using CTextFile;
using ClickMeasure.Drawing;

namespace ClickMeasure
{
    /// <summary>
    /// Image viewer and measurement editor for calibration, rulers, lines, rectangular
    /// areas, freehand areas, pointers, and text.
    /// </summary>
    public partial class frmMain : Form
    {
        /// <summary>
        /// Starts dragging the overview frame; the drag needs a canvas and a thumbnail with a
        /// non-zero size, since both sizes go into the scale below.
        /// </summary>
        private void picViewPoint_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left &&
                CGlobal.bmScrImg != null &&
                picSubImage.Width > 0 && picSubImage.Height > 0)
            {
                // e.Location is relative to the frame, which itself moves while dragging, so the
                // point is converted to thumbnail coordinates to give the drag a fixed reference.
                Point overviewPoint = picSubImage.PointToClient(
                    picViewPoint.PointToScreen(e.Location));

                overviewDragAnchor = overviewPoint;
                overviewDragOrigin = new Point(
                    CGlobal.giScrXPos, CGlobal.giScrYPos);
                // Canvas pixels per thumbnail pixel. With a 1920-wide canvas and a 192-wide
                // thumbnail the scale is 10, so moving the frame 5 thumbnail pixels scrolls the
                // view by 50.
                overviewDragScaleX =
                    CGlobal.bmScrImg.Width / (double)picSubImage.Width;
                overviewDragScaleY =
                    CGlobal.bmScrImg.Height / (double)picSubImage.Height;
                CGlobal.gbViewDrag = true;
                // Capturing the mouse keeps MouseMove and MouseUp coming to the frame even after
                // the pointer leaves it.
                picViewPoint.Capture = true;
            }
        }

        private void picViewPoint_MouseMove(object sender, MouseEventArgs e)
        {
            // UpdateOverviewDrag does nothing unless a drag is active, so plain hovering over the
            // frame has no effect.
            UpdateOverviewDrag(e.Location);
        }

        private void picViewPoint_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            // The release position is applied before the drag ends, so the final movement is not
            // lost.
            UpdateOverviewDrag(e.Location);
            EndOverviewDrag();
        }

        /// <summary>
        /// The new scroll position is the position saved at MouseDown plus the pointer's movement
        /// in thumbnail pixels times the saved scale, rounded to whole canvas pixels.
        /// </summary>
        private void UpdateOverviewDrag(Point framePosition)
        {
            if (!CGlobal.gbViewDrag || CGlobal.bmScrImg == null) return;

            Point overviewPoint = picSubImage.PointToClient(
                picViewPoint.PointToScreen(framePosition));
            int iX = overviewDragOrigin.X + (int)Math.Round(
                (overviewPoint.X - overviewDragAnchor.X) * overviewDragScaleX);
            int iY = overviewDragOrigin.Y + (int)Math.Round(
                (overviewPoint.Y - overviewDragAnchor.Y) * overviewDragScaleY);

            // A move that rounds to the same scroll position is skipped, to avoid an unneeded
            // redraw.
            if (iX == CGlobal.giScrXPos && iY == CGlobal.giScrYPos) return;

            CGlobal.giScrXPos = iX;
            CGlobal.giScrYPos = iY;
            // ReDrawImg also calls ViewPointReDraw, which moves the frame to the new position.
            ReDrawImg(CGlobal.giScrXPos, CGlobal.giScrYPos,
                      CGlobal.giScrWid, CGlobal.giScrHgt);
        }

        private void EndOverviewDrag()
        {
            CGlobal.gbViewDrag = false;
            picViewPoint.Capture = false;
        }

        /// <summary>
        /// Returns true only when the viewport equals the one recorded last time, the thumbnail is
        /// the same Image instance (compared by reference), and the frame already has an image;
        /// otherwise it records the new pair and returns false, so a repeated identical call
        /// returns true.
        /// </summary>
        private bool ViewportUnchanged(Rectangle viewport)
        {
            if (lastViewport == viewport &&
                ReferenceEquals(lastThumbnail, picSubImage.Image) &&
                picViewPoint.Image != null)
            {
                return true;
            }

            lastViewport = viewport;
            lastThumbnail = picSubImage.Image;
            return false;
        }

        private Point ViewCenter
        {
            // Centre of the main view in its own client coordinates; odd sizes are truncated, so a
            // 801-wide view gives x = 400.
            get { return new Point(picImage.Width / 2, picImage.Height / 2); }
        }

        /// <summary>
        /// 選択行をクリア
        /// </summary>
        private void ClearGridSel()
        {
            dgvPointData.ClearSelection();
            // Only the count is reset; the selection arrays keep their old values but are read up
            // to this count.
            CGlobal.giSelPointCnt = 0;
        }

        /// <summary>
        /// 測定データをクリア
        /// </summary>
        private void ClearCellData()
        {
            // The flag makes DgvPointData_RowsRemoved return at once while Rows.Clear raises its
            // events, so the recorded coordinates are not shifted during a full clear.
            CGlobal.gbClearCellDataFlag = true;
            dgvPointData.ClearSelection();
            dgvMeasData.ClearSelection();
            dgvPointData.Rows.Clear();
            dgvPointData.Columns.Clear();
            dgvMeasData.Rows.Clear();
            dgvMeasData.Columns.Clear();

            CGlobal.giPntRows = 0;
            CGlobal.giMeasRows = 0;
            CGlobal.giSelPointCnt = 0;
            CGlobal.giPointCount = 0;
            CGlobal.giPointNoCnt = 0;

            // ポイントデータヘッダ生成
            dgvPointData.Columns.Add("Point", "ポイント");
            // The column order here is what the CSV export relies on, since it reads cells by
            // index: point, item, X, Y, unit for points and item, point, value, unit for
            // measurements.
            dgvPointData.Columns.Add("Item", "項目");
            dgvPointData.Columns.Add("X", "Ｘ位置");
            dgvPointData.Columns.Add("Y", "Ｙ位置");
            dgvPointData.Columns.Add("Unit", "単位");
            dgvMeasData.Columns.Add("Item", "項目");
            dgvMeasData.Columns.Add("Point", "ポイント");
            dgvMeasData.Columns.Add("Measure", "測定値");
            dgvMeasData.Columns.Add("Unit", "単位");

            CGlobal.gbClearCellDataFlag = false;
        }

        /// <summary>
        /// マウスカーソルが画像エリア上に乗れば描画処理するエリアをクリックさせる
        /// </summary>
        private void PicImage_MouseEnter(object sender, EventArgs e)
        {
            // Focus ends on pnlImgBase, the last control given focus; gbImageEnter stays true
            // until MouseLeave clears it.
            picImage.Focus();
            pnlImgBase.Focus();
            CGlobal.gbImageEnter = true;
        }

        private void picImage_MouseLeave(object sender, EventArgs e)
        {
            CGlobal.gbImageEnter = false;
        }

        /// <summary>
        /// 画像のズーム処理
        /// </summary>
        private void picImage_MouseWheel(object sender, MouseEventArgs e)
        {
            // Wheel input is ignored until ImageView has set up an image.
            if (CGlobal.gbImageLoadFlag == false) return;

            // Outside Text mode, or with Ctrl held, the wheel zooms; only in Text mode without
            // Ctrl does it rotate the text.
            if (CGlobal.gsMode != "Text" ||
                (Control.ModifierKeys & Keys.Control) != 0)
            {
                const double viewportZoomStepPerNotch = 1.2;
                // Each 120-unit notch multiplies viewZoom by 1.2: two notches up give 1.44, one
                // notch down gives about 0.833; the pointer position is passed along with the new
                // zoom.
                SetViewZoom(viewZoom * Math.Pow(
                    viewportZoomStepPerNotch,
                    e.Delta / 120d),
                    new Point(e.X, e.Y));
                return;
            }

            double dtextAngle;
            if (CGlobal.gsMode == "Text" && double.TryParse(tscTextAngle.Text, out dtextAngle))
            {
                // The step uses integer arithmetic: one notch (Delta 120) with 3 scroll lines adds
                // 3 to the angle, and the angle is negated before it is passed to WriteAuxString.
                tscTextAngle.Text = (dtextAngle + ((e.Delta * SystemInformation.MouseWheelScrollLines / 120))).ToString();
                WriteAuxString(CGlobal.giImgPtXPos, CGlobal.giImgPtYPos, txtText.Text, CGlobal.giFontSize, Convert.ToSingle(tscTextAngle.Text) * -1, new SolidBrush(CGlobal.colFontColor));
            }
        }

        private void ModeButton_Click(object sender, EventArgs e)
        {
            // The button's Tag holds the mode name that ChgMode receives; ModeMenu_Click does the
            // same for menu items.
            string tagText = Convert.ToString(((ToolStripButton)sender).Tag);
            ChgMode(tagText);
        }

        private void FrmMain_Resize(object sender, EventArgs e)
        {
        }

        private void PicImage_SizeChanged(object sender, EventArgs e)
        {
            // The old buffer is disposed before a new one is built for pnlImgBase at its current
            // size.
            if (CGlobal.imgMainDoubleBuffer != null)
                CGlobal.imgMainDoubleBuffer.Dispose();
            CGlobal.imgMainDoubleBuffer = new DoubleImageBuffer(pnlImgBase);

            // graphics.InterpolationModeをセットする
            CGlobal.imgMainDoubleBuffer.Graphics.InterpolationMode = CGlobal.gInterpolationMode;

            // Before an image is loaded there is no canvas, so only the buffer is rebuilt.
            if (CGlobal.bmScrImg != null)
            {
                ReDrawImg(CGlobal.giScrXPos, CGlobal.giScrYPos, CGlobal.giScrWid, CGlobal.giScrHgt);
                ViewPointReDraw();
            }
        }

        private void PicZoom_SizeChanged(object sender, EventArgs e)
        {
            if (CGlobal.imgZoomDoubleBuffer != null) CGlobal.imgZoomDoubleBuffer.Dispose();
            CGlobal.imgZoomDoubleBuffer = new DoubleImageBuffer(pnlZoomBase);

            // graphics.InterpolationModeをセットする
            CGlobal.imgZoomDoubleBuffer.Graphics.InterpolationMode = CGlobal.gInterpolationMode;

            // This checks the load flag instead of the canvas, so the zoom view is drawn only
            // after ImageView has finished.
            if (CGlobal.gbImageLoadFlag)
            {
                ReDrawZoom(CGlobal.bmScrImg);
                ViewPointReDraw();
            }
        }

        private void PicSubImage_SizeChanged(object sender, EventArgs e)
        {
            // Any drag in progress ends, since the scale saved at MouseDown was computed from the
            // old thumbnail size.
            EndOverviewDrag();

            if (CGlobal.bmScrImg != null)
            {
                // The visible size follows the main view, so the following redraws use current
                // dimensions.
                CGlobal.giScrWid = picImage.Width;
                CGlobal.giScrHgt = picImage.Height;
                ReDrawImg(CGlobal.giScrXPos, CGlobal.giScrYPos, CGlobal.giScrWid, CGlobal.giScrHgt);
                ReDrawSubImg();
                ViewPointReDraw();
            }
        }

        /// <summary>
        /// 画像閲覧枠を再描画する
        /// </summary>
        private void ViewPointReDraw()
        {
            if (CGlobal.bmScrImg == null) return;

            // Thumbnail pixels per canvas pixel on each axis, the inverse of the drag scale.
            double dScrWRate = (double)picSubImage.Width / (double)CGlobal.bmScrImg.Width;
            double dScrHRate = (double)picSubImage.Height / (double)CGlobal.bmScrImg.Height;

            // Position is the scroll position times the rate, and size is the visible canvas area
            // (view size divided by viewZoom) times the rate, at least 1 pixel. With a 1920x1080
            // canvas on a 192x108 thumbnail (rate 0.1), scroll 560,240 and an 800x600 view at zoom
            // 2, the frame sits at 56,24 and is 40x30.
            picViewPoint.SetBounds(
                    (int)Math.Round(CGlobal.giScrXPos * dScrWRate),
                    (int)Math.Round(CGlobal.giScrYPos * dScrHRate),
                    Math.Max(1, (int)Math.Round(picImage.Width / viewZoom * dScrWRate)),
                    Math.Max(1, (int)Math.Round(picImage.Height / viewZoom * dScrHRate)));
            picViewPoint.Visible = true;
            this.ViewPointImg();
        }

        private void CalibrationData_Click(object sender, EventArgs e)
        {
            // Menu tags 1 to 6 choose combo entries 0 to 5, as picking them in the list does. The
            // combo's handler asks, switches the calibration and sets the check marks, or puts
            // the old entry back.
            tscCalib.ComboBox.SelectedIndex = Convert.ToInt32(((ToolStripMenuItem)sender).Tag) - 1;
        }

        /// <summary>
        /// ファイルメニュー→設定
        /// </summary>
        private void 設定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // tsbEdit_Click does not use its arguments, so nulls can be passed.
            tsbEdit_Click(null, null);
        }

        private void ModeMenu_Click(object sender, EventArgs e)
        {
            ChgMode(Convert.ToString(((ToolStripMenuItem)sender).Tag));
        }

        private void CloseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// ファイルメニュー→画像を開く
        /// </summary>
        private void 画像を開くOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Choosing No leaves the current image and data untouched and shows no file dialog.
            if (MessageBox.Show("画像を開くとこれまで測定したデータは消去されます。\nよろしいですか？", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No) return;

            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "JPEGファイル|*.jpg|BMPファイル|*.bmp|PNGファイル|*.png|すべてのファイル|*.*";

            // The desktop is used only while no folder is set; after a file is opened, its folder
            // becomes the start folder for the next time.
            if (openFileDialog1.InitialDirectory == "") openFileDialog1.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

            //[開く]ボタンがクリックされたとき
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                openFileDialog1.InitialDirectory = Path.GetDirectoryName(openFileDialog1.FileName);

                // The grids are cleared only after a successful load, so a file that fails to load
                // keeps the previous image and data.
                if (ImageLoad(openFileDialog1.FileName) == false) return;
                ClearCellData();
                ImageView(1.0);
            }
        }

        /// <summary>
        /// ファイルメニュー→クリップボードから画像を取り込む
        /// </summary>
        private void 画像をクリップボードから読込みCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("画像を読込むとこれまで測定したデータは消去されます。\nよろしいですか？", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No) return;

            // Any false result leads to the warning below, including after ClipBoardImageLoad has
            // shown its own error message.
            if (ClipBoardImageLoad())
            {
                ClearCellData();
                ImageView(1.0);
                return;
            }

            MessageBox.Show("クリップボードに画像がありません。", "画像なし", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// ファイルメニュー→画像を保存
        /// </summary>
        private void 画像を保存SToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CGlobal.gbImageLoadFlag)
            {
                MessageBox.Show("画像が読み込まれていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            saveFileDialog1.FileName = "";
            saveFileDialog1.Filter = "JPEGファイル|*.jpg|BMPファイル|*.bmp|PNGファイル|*.png|すべてのファイル|*.*";

            if (saveFileDialog1.InitialDirectory == "") saveFileDialog1.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

            //[保存]ボタンがクリックされたとき
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                saveFileDialog1.InitialDirectory = Path.GetDirectoryName(saveFileDialog1.FileName);

                // The extension check ignores case through ToUpper, so ".Png" and ".PNG" are
                // treated alike.
                string sExtension = Path.GetExtension(saveFileDialog1.FileName).ToUpper();

                if (sExtension == ".JPG" || sExtension == ".JPEG")
                {
                    // What gets saved is the canvas bitmap, with its black margin and whatever has
                    // been drawn onto it, not the bare loaded image.
                    CGlobal.bmScrImg.Save(saveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                    return;
                }
                if (sExtension == ".BMP")
                {
                    CGlobal.bmScrImg.Save(saveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
                    return;
                }
                if (sExtension == ".PNG")
                {
                    CGlobal.bmScrImg.Save(saveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Png);
                    return;
                }
                // Any other extension is written as JPEG whatever the name says, so "a.tif" holds
                // JPEG data.
                CGlobal.bmScrImg.Save(saveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
        }

        /// <summary>
        /// ファイルメニュー→ポイントデータ保存
        /// </summary>
        private void ポイントデータPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "CSVファイル|*.csv|すべてのファイル|*.*";
            // Unlike the image dialogs, these CSV dialogs start on the desktop every time.
            saveFileDialog1.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            saveFileDialog1.FileName = "";

            //[保存]ボタンがクリックされたとき
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                TextFile fl = new TextFile();
                // TextFile appends, so a file being overwritten is removed first.
                fl.TextFileDelete(saveFileDialog1.FileName);
                // The first line is a title with the current time, the second holds the column
                // headings, and each grid row follows as one line with every field in double
                // quotes.
                fl.TextFileAccessWrite(saveFileDialog1.FileName, "ポイントデータ_" + System.DateTime.Now.ToString());
                fl.TextFileAccessWrite(saveFileDialog1.FileName, "\"ポイント\",\"項目\",\"X位置\",\"Y位置\",\"単位\"");
                for (int i = 0; i < dgvPointData.RowCount; i++)
                {
                    // Cells are read by column index 0 to 4, in the order ClearCellData creates
                    // them.
                    fl.TextFileAccessWrite(saveFileDialog1.FileName, "\"" + dgvPointData[0, i].Value.ToString() + "\",\"" + dgvPointData[1, i].Value.ToString() + "\",\"" + dgvPointData[2, i].Value.ToString() + "\",\"" + dgvPointData[3, i].Value.ToString() + "\",\"" + dgvPointData[4, i].Value.ToString() + "\"");
                }
            }
        }

        /// <summary>
        /// ツールストリップ→文字列の角度（θ）
        /// </summary>
        private void tscTextAngle_TextChanged(object sender, EventArgs e)
        {
            double dtextAngle;
            // Valid input is rewritten in the number's own format, so "05" becomes "5"; the
            // assignment raises this event again, and the second pass finds the text unchanged.
            if (Double.TryParse(tscTextAngle.Text, out dtextAngle))
            {
                tscTextAngle.Text = dtextAngle.ToString();

                if (CGlobal.gsMode == "Text")
                {
                    // The text preview is redrawn at the current image point, with the angle
                    // negated as in the wheel handler.
                    WriteAuxString(CGlobal.giImgPtXPos, CGlobal.giImgPtYPos, txtText.Text, CGlobal.giFontSize, Convert.ToSingle(tscTextAngle.Text) * -1, new SolidBrush(CGlobal.colFontColor));
                }
            }
            else
            {
                // Text that is not a number becomes "0", which raises the event again and then
                // parses.
                tscTextAngle.Text = "0";
            }
        }

        /// <summary>
        /// ファイルメニュー→測定データ保存
        /// </summary>
        private void 測定データMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "CSVファイル|*.csv|すべてのファイル|*.*";
            saveFileDialog1.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            saveFileDialog1.FileName = "";

            //[保存]ボタンがクリックされたとき
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                TextFile fl = new TextFile();
                // Same layout as the point export: title line, headings, then the four quoted
                // columns of each measurement row.
                fl.TextFileDelete(saveFileDialog1.FileName);
                fl.TextFileAccessWrite(saveFileDialog1.FileName, "測定データ_" + System.DateTime.Now.ToString());
                fl.TextFileAccessWrite(saveFileDialog1.FileName, "\"項目\",\"ポイント\",\"測定値\",\"単位\"");
                for (int i = 0; i < dgvMeasData.RowCount; i++)
                {
                    fl.TextFileAccessWrite(saveFileDialog1.FileName, "\"" + dgvMeasData[0, i].Value.ToString() + "\",\"" + dgvMeasData[1, i].Value.ToString() + "\",\"" + dgvMeasData[2, i].Value.ToString() + "\",\"" + dgvMeasData[3, i].Value.ToString() + "\"");
                }
            }
        }

        private void ヘルプHToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Opens the online manual with the system's default handler for the address.
            Process.Start("https://manual.example/clickmeasure_manual_2-5-x/");
        }

        /// <summary>
        /// ClickMeasureのバージョン情報を表示
        /// </summary>
        private void ClickMeasureのバージョン情報AToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmAbout fAbout = new frmAbout();
            fAbout.ShowDialog();
            // The dialog is modal, so it is disposed only after the user closes it.
            fAbout.Dispose();
        }

        private void TscCalib_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While restoringHistory is set, a change of selection is ignored, so restoring does
            // not prompt or clear the grids.
            if (restoringHistory)
                return;

            ExecuteEdit(() => CalibrationSelectionCore(sender, e));
        }

        private void CalibrationSelectionCore(object sender, EventArgs e)
        {
            // With no image loaded the change is accepted silently: check marks, unit and Tag stay
            // as they are.
            if (CGlobal.gbImageLoadFlag)
            {
                // Tag holds the text of the last accepted calibration; choosing it again does
                // nothing.
                if (tscCalib.Text == (string)tscCalib.Tag) return;

                // When bCalibFlag is true the confirmation is skipped and the change goes ahead at
                // once.
                if (bCalibFlag == false && MessageBox.Show("校正データを変更するとこれまで測定したデータは消去されます。\nよろしいですか？", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
                {
                    // Putting back the old item raises SelectedIndexChanged again, and that pass
                    // returns early because the text then equals Tag.
                    tscCalib.SelectedItem = tscCalib.Tag;
                    return;
                }

                string sItem = "";
                tsmiCalData1.Checked = false;
                tsmiCalData2.Checked = false;
                tsmiCalData3.Checked = false;
                tsmiCalData4.Checked = false;
                tsmiCalData5.Checked = false;
                tsmiCalData6.Checked = false;

                // Combo positions 0 to 5 map to giCalData 0 to 5 and check the matching menu item;
                // any other index leaves sItem empty and giCalData unchanged.
                switch (tscCalib.SelectedIndex + 1)
                {
                    case 1:
                        tsmiCalData1.Checked = true;
                        sItem = tsmiCalData1.Text;
                        CGlobal.giCalData = 0;
                        break;
                    case 2:
                        tsmiCalData2.Checked = true;
                        sItem = tsmiCalData2.Text;
                        CGlobal.giCalData = 1;
                        break;
                    case 3:
                        tsmiCalData3.Checked = true;
                        sItem = tsmiCalData3.Text;
                        CGlobal.giCalData = 2;
                        break;
                    case 4:
                        tsmiCalData4.Checked = true;
                        sItem = tsmiCalData4.Text;
                        CGlobal.giCalData = 3;
                        break;
                    case 5:
                        tsmiCalData5.Checked = true;
                        sItem = tsmiCalData5.Text;
                        CGlobal.giCalData = 4;
                        break;
                    case 6:
                        tsmiCalData6.Checked = true;
                        sItem = tsmiCalData6.Text;
                        CGlobal.giCalData = 5;
                        break;
                }

                tscCalib.Text = sItem;
                // The unit label is looked up with the new giCalData, so it must be set after the
                // switch.
                tsUnit.Text = CGlobal.gsCalibrationMeasurement[CGlobal.giCalData];
                ClearCellData();
                // Tag is updated last, after the grids are cleared, so the next selection is
                // compared with the accepted text.
                tscCalib.Tag = tscCalib.Text;
            }
        }

        private void DgvPointData_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A selection of 8192 rows or more is refused before anything is changed.
            if (dgvPointData.SelectedRows.Count >= 8192)
            {
                MessageBox.Show("指定できるデータの上限を超えています。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The selection is rebuilt from scratch: each selected row's recorded coordinates,
            // looked up by row index, go into the local arrays and into the CGlobal selection
            // arrays along with the point number from column 0.
            CGlobal.giSelPointCnt = 0;
            int[] iX = new int[dgvPointData.SelectedRows.Count];
            int[] iY = new int[dgvPointData.SelectedRows.Count];
            int iCount = 0;

            foreach (DataGridViewRow CurrentRow in dgvPointData.SelectedRows)
            {
                iX[iCount] = CGlobal.giRecPointDataX[CurrentRow.Index];
                iY[iCount] = CGlobal.giRecPointDataY[CurrentRow.Index];
                iCount++;
                CGlobal.giPointNo[CGlobal.giSelPointCnt] = Convert.ToInt32(CurrentRow.Cells[0].Value);
                CGlobal.giSelPointDataX[CGlobal.giSelPointCnt] = CGlobal.giRecPointDataX[CurrentRow.Index];
                CGlobal.giSelPointDataY[CGlobal.giSelPointCnt] = CGlobal.giRecPointDataY[CurrentRow.Index];
                CGlobal.giSelPointCnt++;
            }

            // The coordinates are collected in the order SelectedRows enumerates them, and that
            // order is passed to SetSelectCircle.
            SetSelectCircle(iX, iY);
        }

        private void DgvPointData_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Full clears and history restores manage the coordinate arrays on their own, so this
            // handler does nothing during them.
            if (CGlobal.gbClearCellDataFlag || restoringHistory) return;

            // RowCount already excludes the removed rows, so this is the number of rows that
            // followed the removed block. With 5 rows and 1 removed at index 1, RowCount is 4 and
            // 3 entries move from 2–4 down to 1–3.
            int remainingRows = dgvPointData.RowCount - e.RowIndex;
            if (remainingRows > 0)
            {
                Array.Copy(CGlobal.giRecPointDataX, e.RowIndex + e.RowCount,
                           CGlobal.giRecPointDataX, e.RowIndex, remainingRows);
                Array.Copy(CGlobal.giRecPointDataY, e.RowIndex + e.RowCount,
                           CGlobal.giRecPointDataY, e.RowIndex, remainingRows);
            }
            // The slots freed at the end are set to zero; in the example that is index 4.
            Array.Clear(CGlobal.giRecPointDataX, dgvPointData.RowCount, e.RowCount);
            Array.Clear(CGlobal.giRecPointDataY, dgvPointData.RowCount, e.RowCount);
            // giPntRows is set to one less than the remaining row count, and never below 0.
            CGlobal.giPntRows = Math.Max(0, dgvPointData.RowCount - 1);
            ClearGridSel();
            // The view is redrawn from the canvas, and the selection has been cleared before that.
            if (CGlobal.bmScrImg != null)
                ReDrawImg(CGlobal.giScrXPos, CGlobal.giScrYPos, CGlobal.giScrWid, CGlobal.giScrHgt);
        }

        /// <summary>
        /// 指定したパスから画像ファイルを読み込む
        /// </summary>
        /// <param name="sFileName"></param>
        private bool ImageLoad(string sFileName)
        {
            // The file is opened read-only and shared for reading, and its contents are copied
            // into a new Bitmap before the stream is closed.
            try
            {
                // ロックを外すためにnew Bitmapで複製する
                using (FileStream fs = new System.IO.FileStream(sFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                using (Image src = Image.FromStream(fs))
                {
                    Bitmap candidate = new Bitmap(src);
                    // The previous image is disposed only after the copy succeeds, so a file that
                    // fails to decode leaves imgPic as it was.
                    if (CGlobal.imgPic != null) CGlobal.imgPic.Dispose();
                    CGlobal.imgPic = candidate;
                }
                // The stored size and zoom reset are what ImageView uses next to build the canvas.
                CGlobal.giImgWid = CGlobal.imgPic.Width;
                CGlobal.giImgHgt = CGlobal.imgPic.Height;
                CGlobal.gdZoom = 1;

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("画像を読み込めません。\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// クリップボードから画像を取得する
        /// </summary>
        private bool ClipBoardImageLoad()
        {
            try
            {
                // Clipboard.GetImage returns null when the clipboard holds no image, and then the
                // current image is kept.
                Image candidate = Clipboard.GetImage();
                if (candidate == null) return false;

                // Unlike ImageLoad, the clipboard image itself is stored, without copying it into
                // a new Bitmap.
                if (CGlobal.imgPic != null) CGlobal.imgPic.Dispose();
                CGlobal.imgPic = candidate;
                CGlobal.giImgWid = candidate.Width;
                CGlobal.giImgHgt = candidate.Height;
                CGlobal.gdZoom = 1;
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("クリップボードを読み込めません。\n" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// ポイントデータから面積を求める
        /// </summary>
        /// <param name="iPointCount"></param>
        /// <param name="dPosX"></param>
        /// <param name="dPosY"></param>
        /// <returns></returns>
        private double AreaCalc(int iPointCount, double[] dPosX, double[] dPosY)
        {
            // The polygon's vertices are the first iPointCount entries of each array.
            try
            {
                double dDetA = 0, dArea = 0;
                // For one or two points the terms cancel and the area is 0.
                for (int i = 0; i < iPointCount - 1; ++i)
                {
                    // Shoelace formula over the polygon's vertices; the closing term joins the
                    // last vertex to the first. Example: the square (0,0),(2,0),(2,2),(0,2) sums
                    // to 8, giving an area of 4.
                    dDetA += dPosX[i] * dPosY[i + 1] - dPosX[i + 1] * dPosY[i];
                }
                // With zero points the index -1 throws, and the catch returns 0; any other
                // exception also gives 0.
                dDetA += dPosX[iPointCount - 1] * dPosY[0] - dPosX[0] * dPosY[iPointCount - 1];

                dArea = Math.Abs(dDetA / 2);
                return dArea;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// The toolbar button reuses the menu handler, confirmation prompt included.
        /// </summary>
        private void tsbFileOpen_Click(object sender, EventArgs e)
        {
            画像を開くOToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// The toolbar button reuses the menu handler, confirmation prompt included.
        /// </summary>
        private void tsbClipBoardPaste_Click(object sender, EventArgs e)
        {
            画像をクリップボードから読込みCToolStripMenuItem_Click(null, null);
        }

        private void tsbEdit_Click(object sender, EventArgs e)
        {
            frmSetting frmSet = new frmSetting();

            // The dialog gets the current colours, sizes, digit format and label flags before it
            // is shown.
            frmSet.SetLinePnt(CGlobal.colPointerColor, CGlobal.colLineColor, CGlobal.colFontColor, CGlobal.giPointerSize, CGlobal.giArrowSize, CGlobal.giFontSize, CGlobal.gsDigit, CGlobal.gbMeasurementText, CGlobal.gbMeasurementUnit);

            frmSet.ShowDialog();

            // The values are read back through ref parameters straight into CGlobal once the modal
            // dialog has closed.
            frmSet.GetLinePnt(ref CGlobal.colPointerColor, ref CGlobal.colLineColor, ref CGlobal.colFontColor, ref CGlobal.giPointerSize, ref CGlobal.giArrowSize, ref CGlobal.giFontSize, ref CGlobal.gsDigit, ref CGlobal.gbMeasurementText, ref CGlobal.gbMeasurementUnit);

            // Each colour is also kept as a string produced by CGlobal.ccPnt.ConvertToString.
            CGlobal.gsPointerColor = CGlobal.ccPnt.ConvertToString(CGlobal.colPointerColor);
            CGlobal.gsLineColor = CGlobal.ccPnt.ConvertToString(CGlobal.colLineColor);
            CGlobal.gsFontColor = CGlobal.ccPnt.ConvertToString(CGlobal.colFontColor);

            frmSet.Dispose();
        }

        /// <summary>
        /// 画像を表示する
        /// </summary>
        /// <param name="dZoom"></param>
        private bool ImageView(double dZoom)
        {
            try
            {
                // A new image ends any overview drag and resets the history before the canvas is
                // rebuilt.
                EndOverviewDrag();
                ResetHistory();
                viewZoom = 1.0;
                CGlobal.gdZoom = 1.0;
                dZoom = 1.0;

                int iScreenW = Screen.PrimaryScreen.Bounds.Width;
                int iScreenH = Screen.PrimaryScreen.Bounds.Height;

                int iWidth = 0, iHeight = 0;

                // Each canvas side is the larger of the screen side and the image side. With a
                // 1920x1080 screen and an 800x600 image, the canvas is 1920x1080 and the image is
                // drawn at 560,240.
                if (iScreenW > CGlobal.giImgWid * CGlobal.gdZoom) iWidth = iScreenW;
                else iWidth = (int)(CGlobal.giImgWid * CGlobal.gdZoom);

                if (iScreenH > CGlobal.giImgHgt * CGlobal.gdZoom) iHeight = iScreenH;
                else iHeight = (int)(CGlobal.giImgHgt * CGlobal.gdZoom);

                try
                {
                    // A bitmap too large to create raises ArgumentException, which is reported
                    // here and returns false, leaving gbImageLoadFlag as it was.
                    ReplaceBitmap(ref CGlobal.bmScrImg, new Bitmap(iWidth, iHeight));
                }
                catch (ArgumentException)
                {
                    MessageBox.Show("その倍率は指定できません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                Graphics gra = Graphics.FromImage(CGlobal.bmScrImg);
                gra.Clear(Color.Black);
                // The canvas is cleared to black and the image is drawn centred on it at its own
                // size.
                gra.DrawImage(CGlobal.imgPic, (int)(iWidth / 2 - (CGlobal.imgPic.Width / 2) * dZoom), (int)(iHeight / 2 - (CGlobal.imgPic.Height / 2) * dZoom), (int)(CGlobal.imgPic.Width * dZoom), (int)(CGlobal.imgPic.Height * dZoom));
                gra.Dispose();

                ReDrawSubImg();

                picViewPoint.Visible = true;

                // Both copies are taken from the freshly drawn canvas, before any marks are drawn
                // on it.
                ReplaceBitmap(ref CGlobal.bmSelMrkImg, (Bitmap)CGlobal.bmScrImg.Clone());
                ReplaceBitmap(ref CGlobal.bmScrOrgImg, (Bitmap)CGlobal.bmScrImg.Clone());
                // The view starts centred on the canvas: with a 1920-wide canvas and an 800-wide
                // view, giScrXPos is 960 - 400 = 560, which the start position also records.
                CGlobal.giScrXPos = iWidth / 2 - picImage.Width / 2;
                CGlobal.giScrYPos = iHeight / 2 - picImage.Height / 2;
                CGlobal.giScrWid = picImage.Width;
                CGlobal.giScrHgt = picImage.Height;
                CGlobal.giStartXPos = CGlobal.giScrXPos;
                CGlobal.giStartYPos = CGlobal.giScrYPos;
                // The load flag is set before the mode change and the first redraw below.
                CGlobal.gbImageLoadFlag = true;

                // Offset of the image's top-left corner within the canvas, where it was drawn above,
                // used as the reference origin. It is 560, 240 in the example above.
                CGlobal.giRefXPos = iWidth / 2 - CGlobal.imgPic.Width / 2;
                CGlobal.giRefYPos = iHeight / 2 - CGlobal.imgPic.Height / 2;

                ChangeModeCore("Move");
                UpdateImageControls();

                ReDrawImg(CGlobal.giScrXPos, CGlobal.giScrYPos, CGlobal.giScrWid, CGlobal.giScrHgt);
                return true;
            }
            catch (Exception ex)
            {
                // Any other failure is shown and the application exits.
                MessageBox.Show("エラーが発生しました。\n" + ex.Message + "\n" + ex.Source + "\n" + ex.Data, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return false;
            }
        }

        /// <summary>
        /// ズーム枠を再描画
        /// </summary>
        /// <param name="bmSrc"></param>
        private bool ReDrawZoom(Bitmap bmSrc)
        {
            try
            {
                // The source area is the zoom box's size divided by twice viewZoom, so the crop is
                // magnified 2 × viewZoom. A 200x200 box at viewZoom 1 shows a 100x100 area centred
                // on the current image point.
                float fViewWidth = (float)(picZoom.Width / (2 * viewZoom));
                float fViewHeight = (float)(picZoom.Height / (2 * viewZoom));

                RectangleF RecSource = new RectangleF(
                    CGlobal.giImgPtXPos - fViewWidth / 2,
                    CGlobal.giImgPtYPos - fViewHeight / 2,
                    fViewWidth,
                    fViewHeight);

                Rectangle RecDestination = new Rectangle(0, 0, picZoom.Width, picZoom.Height);

                // CGlobal.gImg is set to this buffer's Graphics, so after this call it refers to
                // the zoom buffer.
                CGlobal.gImg = CGlobal.imgZoomDoubleBuffer.Graphics;
                CGlobal.gImg.Clear(picZoom.BackColor);
                CGlobal.gImg.DrawImage(bmSrc, RecDestination, RecSource, GraphicsUnit.Pixel);
                // The red crosshair marks the box centre, which is the current image point.
                CGlobal.gImg.DrawLine(Pens.Red, picZoom.Width / 2, 0, picZoom.Width / 2, picZoom.Height);
                CGlobal.gImg.DrawLine(Pens.Red, 0, picZoom.Height / 2, picZoom.Width, picZoom.Height / 2);

                // Everything is drawn into the buffer first and shown with one Refresh.
                CGlobal.imgZoomDoubleBuffer.Refresh();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("エラーが発生しました。\n" + ex.Message + "\n" + ex.Source + "\n" + ex.Data, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return false;
            }
        }

        /// <summary>
        /// 画像を再描画
        /// </summary>
        /// <param name="iX"></param>
        /// <param name="iY"></param>
        /// <param name="iW"></param>
        /// <param name="iH"></param>
        private bool ReDrawImg(int iX, int iY, int iW, int iH)
        {
            try
            {
                // The source area starts at iX, iY and covers the view size divided by viewZoom:
                // an 800x600 view at zoom 2 shows a 400x300 region of the canvas.
                RectangleF RecSource = new RectangleF(iX, iY, (float)(picImage.Width / viewZoom), (float)(picImage.Height / viewZoom));

                Rectangle RecDestination = new Rectangle(0, 0, picImage.Width, picImage.Height);

                // CGlobal.gImg is set to the main buffer's Graphics, so after this call it refers
                // to the main view.
                CGlobal.gImg = CGlobal.imgMainDoubleBuffer.Graphics;
                CGlobal.gImg.Clear(picImage.BackColor);
                CGlobal.gImg.DrawImage(CGlobal.bmScrImg, RecDestination, RecSource, GraphicsUnit.Pixel);
                CGlobal.imgMainDoubleBuffer.Refresh();

                // The overview frame is moved on every redraw, so it stays in step with the scroll
                // position and zoom.
                ViewPointReDraw();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("エラーが発生しました。\n" + ex.Message + "\n" + ex.Source + "\n" + ex.Data, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return false;
            }
        }
    }
}
