/*
 * Handles mouse presses on frmMain's picture box. Depending on the mode string in CGlobal.gsMode,
 * a press becomes a measurement point, a text label, a scale calibration or a tilt correction of
 * the image. The state shared across successive presses lives in CGlobal: giPointCount and
 * giPointDataX/Y collect image-space points, gbMeasFlag and giAuxLineX1/Y1 mark an unfinished
 * measurement, and giCalData picks the calibration slot whose X/Y scales and unit turn pixels into
 * lengths. A left press adds a point; when a mode has its full count, the result goes to
 * SetMeasData and the image, and most modes then reset giPointCount. A right press finishes the
 * open-ended Line and Area modes, and a middle press starts a scroll drag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace ClickMeasure
{
    partial class frmMain
    {
        /// <summary>
        /// Most presses end with the sub-image refresh at the bottom. An unloaded image, a declined
        /// tilt correction and choosing the locked calibration entry instead return early and skip
        /// it.
        /// </summary>
        private void PicImageMouseDownCore(object sender, MouseEventArgs e)
        {
            // These locals change meaning by mode. In Calib dblDx is the raw pixel distance, in
            // Center it is the distance and dblDy half of it, in Circle they are the radius-line
            // offsets, and in Diagonal, Width and Height dblDx is the final length.
            int i = 0;
            int iCx = 0;
            int iCy = 0;
            int iR = 0;
            double angle=0;
            double dblDx=0;
            double dblDy=0;
            double dblPa=0;
            double dblMenseki=0;
            Bitmap bmp;
            string str = "";

            // Until an image is loaded, no press of any button stores a point or starts a drag.
            if (CGlobal.gbImageLoadFlag == false) return ;
            if (e.Button == MouseButtons.Left)
            {
                // Stored points come from giImgPtXPos/giImgPtYPos, the image-space position, and
                // not from e.X/e.Y. The control coordinates in e are used only as drag origins and
                // for giAuxLineX1/Y1[0].
                switch (CGlobal.gsMode)
                {
                    case "Text":
                        // The label goes at the current image position with the tscTextAngle value
                        // negated, so an entry of 30 is passed as -30. The box must hold a number
                        // Convert.ToSingle can parse. After writing, the mode saved in gsModeBak
                        // is restored.
                        WriteString(CGlobal.giImgPtXPos, CGlobal.giImgPtYPos, txtText.Text, CGlobal.giFontSize, Convert.ToSingle(tscTextAngle.Text) * (-1), new SolidBrush(CGlobal.colFontColor));
                        CGlobal.gbDrag = false;
                        ChgMode(CGlobal.gsModeBak);
                        break;
                    case "Move":
                        // The control coordinates of the press become the drag origin in
                        // giDx/giDy. The middle-button scroll drag uses the same origin fields,
                        // but sets gbScrDrag instead.
                        CGlobal.gbDrag = true;
                        CGlobal.giDx = e.X;
                        CGlobal.giDy = e.Y;
                        break;
                    case "Point":
                        // Point mode records a single point per click and never counts or
                        // measures.
                        SetPointData("点指定", CGlobal.giImgPtXPos, CGlobal.giImgPtYPos);
                        SetPointImg(CGlobal.giImgPtXPos, CGlobal.giImgPtYPos);
                        break;
                    case "RefPoint":
                        // RefPoint does nothing while giSelPointCnt is 1. Otherwise one click
                        // records the point, passes it to SetRefPoint and returns to the mode in
                        // gsModeBak.
                        if (CGlobal.giSelPointCnt == 1) break;
                        SetPointData("基準点", CGlobal.giImgPtXPos, CGlobal.giImgPtYPos);
                        SetRefPoint(CGlobal.giImgPtXPos, CGlobal.giImgPtYPos);
                        ChgMode(CGlobal.gsModeBak);
                        break;
                    case "Correction":         //イメージ自動補正　水平
                        // Like the other fixed-count modes, this one ignores clicks while
                        // giSelPointCnt equals its point count, here 2.
                        if (CGlobal.giSelPointCnt == 2) break;

                        // The first click goes to index 0 and the second to index 1.
                        // giAuxLineX1/Y1[0] keeps the control position of the latest click, and
                        // gbMeasFlag stays true until the second point is taken.
                        CGlobal.giPointDataX[CGlobal.giPointCount] = CGlobal.giImgPtXPos;
                        CGlobal.giPointDataY[CGlobal.giPointCount] = CGlobal.giImgPtYPos;

                        CGlobal.giPointCount = CGlobal.giPointCount + 1;

                        CGlobal.giAuxLineX1[0] = e.X;
                        CGlobal.giAuxLineY1[0] = e.Y;
                        CGlobal.gbMeasFlag = true;

                        if (CGlobal.giPointCount == 2)
                        {
                            // The mode is restored before the confirmation, so answering No leaves
                            // the earlier mode active and returns without rotating or refreshing.
                            CGlobal.gbMeasFlag = false;
                            ChgMode(CGlobal.gsModeBak);
                            if (MessageBox.Show("傾き補正をするとこれまで測定したデータは消去されます。\nよろしいですか？", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return;
                            // Rotation starts from a clone of bmScrOrgImg, so it applies to the
                            // stored base image and not to the displayed copy.
                            ReplaceBitmap(ref CGlobal.bmScrImg, (Bitmap)CGlobal.bmScrOrgImg.Clone());
                            // The Y difference is taken first minus second because image Y grows
                            // downward, so a second point above the first gives a positive angle.
                            // Clicking (0,100) then (100,0) gives Atan2(100, 100) = 45 degrees.
                            angle = Math.Atan2((CGlobal.giPointDataY[0] - CGlobal.giPointDataY[1]), (CGlobal.giPointDataX[1] - CGlobal.giPointDataX[0])) * 180 / Math.PI;

                            // bmp is a separate copy that Rotation reads as its source while it
                            // writes into bmScrImg.
                            bmp = new Bitmap(CGlobal.bmScrImg.Width, CGlobal.bmScrImg.Height);
                            Graphics gra = Graphics.FromImage(bmp);
                            gra.DrawImage(CGlobal.bmScrImg, 0, 0);
                            gra.Dispose();

                            frmMessage frmMsg = new frmMessage();
                            // The message box is centred over picImage. With a form Left of 100,
                            // picImage Left 10 and width 800, and a message width of 200, Left =
                            // 100 + 10 + 400 - 100 = 410.
                            frmMsg.Left = this.Left + picImage.Left + (picImage.Width / 2) - (frmMsg.Width / 2);
                            frmMsg.Top = this.Top + picImage.Top + (picImage.Height / 2) - (frmMsg.Height / 2);
                            frmMsg.TopMost = true;
                            frmMsg.MsgBoard("【画像処理中】");
                            frmMsg.Show();
                            // Disabling the form blocks further clicks during the rotation.
                            // DoEvents lets the message form paint before the long call starts.
                            this.Enabled = false;
                            Application.DoEvents();

                            // bm keeps the bitmap bmScrImg held before Rotation, which receives
                            // bmScrImg by ref. That earlier bitmap is disposed after the call.
                            Bitmap bm = CGlobal.bmScrImg;
                            // The image turns about its centre, taken with integer halves: a 1001
                            // x 601 image turns about (500, 300).
                            ImageProcessor.CImgProc.Rotation(bmp, ref CGlobal.bmScrImg, angle, (CGlobal.bmScrImg.Width / 2), (CGlobal.bmScrImg.Height / 2));
                            bm.Dispose();
                            ReDrawImg(CGlobal.giScrXPos, CGlobal.giScrYPos, CGlobal.giScrWid, CGlobal.giScrHgt);
                            ReDrawSubImg();
                            // The rotated image becomes the new base in bmScrOrgImg, so a later
                            // correction starts from it. ClearCellData then runs, as the
                            // confirmation warned.
                            ReplaceBitmap(ref CGlobal.bmScrOrgImg, (Bitmap)CGlobal.bmScrImg.Clone());
                            ClearCellData();
                            // The form is re-enabled and focused before the message form is closed
                            // and disposed.
                            this.Enabled = true;
                            this.Focus();
                            frmMsg.Close();
                            frmMsg.Dispose();
                        }
                        break;
                    case "CorrectionV":         //イメージ自動補正　垂直
                        // CorrectionV follows the same flow as Correction; only the angle formula
                        // differs.
                        if (CGlobal.giSelPointCnt == 2) break;

                        CGlobal.giPointDataX[CGlobal.giPointCount] = CGlobal.giImgPtXPos;
                        CGlobal.giPointDataY[CGlobal.giPointCount] = CGlobal.giImgPtYPos;

                        CGlobal.giPointCount = CGlobal.giPointCount + 1;

                        CGlobal.giAuxLineX1[0] = e.X;
                        CGlobal.giAuxLineY1[0] = e.Y;
                        CGlobal.gbMeasFlag = true;

                        if (CGlobal.giPointCount == 2)
                        {
                            CGlobal.gbMeasFlag = false;
                            ChgMode(CGlobal.gsModeBak);
                            if (MessageBox.Show("傾き補正をするとこれまで測定したデータは消去されます。\nよろしいですか？", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return;
                            ReplaceBitmap(ref CGlobal.bmScrImg, (Bitmap)CGlobal.bmScrOrgImg.Clone());
                            // Adding 90 turns the line's direction into its tilt from vertical.
                            // Clicking (50,0) then (50,100) gives Atan2(-100, 0) = -90 degrees,
                            // plus 90 = 0, so the image is not turned.
                            angle = Math.Atan2((CGlobal.giPointDataY[0] - CGlobal.giPointDataY[1]), (CGlobal.giPointDataX[1] - CGlobal.giPointDataX[0])) * 180 / Math.PI + 90;

                            bmp = new Bitmap(CGlobal.bmScrImg.Width, CGlobal.bmScrImg.Height);
                            Graphics gra = Graphics.FromImage(bmp);
                            gra.DrawImage(CGlobal.bmScrImg, 0, 0);
                            gra.Dispose();

                            frmMessage frmMsg = new frmMessage();
                            frmMsg.Left = this.Left + picImage.Left + (picImage.Width / 2) - (frmMsg.Width / 2);
                            frmMsg.Top = this.Top + picImage.Top + (picImage.Height / 2) - (frmMsg.Height / 2);
                            frmMsg.TopMost = true;
                            frmMsg.MsgBoard("【画像処理中】");
                            frmMsg.Show();
                            this.Enabled = false;
                            Application.DoEvents();

                            Bitmap bm = CGlobal.bmScrImg;
                            ImageProcessor.CImgProc.Rotation(bmp, ref CGlobal.bmScrImg, angle, (CGlobal.bmScrImg.Width / 2), (CGlobal.bmScrImg.Height / 2));
                            bm.Dispose();
                            ReDrawImg(CGlobal.giScrXPos, CGlobal.giScrYPos, CGlobal.giScrWid, CGlobal.giScrHgt);
                            ReDrawSubImg();
                            ReplaceBitmap(ref CGlobal.bmScrOrgImg, (Bitmap)CGlobal.bmScrImg.Clone());
                            ClearCellData();
                            this.Enabled = true;
                            this.Focus();
                            frmMsg.Close();
                            frmMsg.Dispose();
                        }
                        break;
                    case "Circle":
                        // Circle ignores clicks while giSelPointCnt is 3. Each click records and
                        // marks an arc point, then stores it at the next index.
                        if (CGlobal.giSelPointCnt == 3) break;

                        SetPointData("円弧点", CGlobal.giImgPtXPos, CGlobal.giImgPtYPos);
                        SetPointImg(CGlobal.giImgPtXPos, CGlobal.giImgPtYPos);

                        CGlobal.giPointDataX[CGlobal.giPointCount] = CGlobal.giImgPtXPos;
                        CGlobal.giPointDataY[CGlobal.giPointCount] = CGlobal.giImgPtYPos;

                        CGlobal.giPointCount = CGlobal.giPointCount + 1;

                        if (CGlobal.giPointCount == 3)
                        {
                            // The centre and the radius in image pixels.
                            ImageProcessor.CImgProc.CalcCircle(CGlobal.giPointDataX[0], CGlobal.giPointDataY[0],
                                                            CGlobal.giPointDataX[1], CGlobal.giPointDataY[1],
                                                            CGlobal.giPointDataX[2], CGlobal.giPointDataY[2],
                                                            ref iCx, ref iCy, ref iR);

                            // The full circle, 0 to 360, is drawn in red from the computed centre
                            // and radius.
                            SetCircleImg(iCx, iCy, iR, 0, 360, System.Drawing.Color.Red);

                            // The radius line points up and to the right at 30°, and Y is
                            // subtracted because image Y grows downward. With a radius of 100,
                            // dblDx = 86 and dblDy = 49 after truncation (Math.Sin(Math.PI / 6)
                            // is just under 0.5), so the line ends at (cx+86, cy-49).
                            dblDx = (int)(iR * Math.Cos(Math.PI / 6));
                            dblDy = (int)(iR * Math.Sin(Math.PI / 6));
                            SetLine(iCx, iCy, iCx + (int)dblDx, iCy - (int)dblDy, true, true);
                            // The radius is passed to CalibDpi together with the direction of the
                            // drawn radius line from AngleCalc, then divided by gdZoom. It is
                            // formatted with gsDigit and labelled with the slot's unit. The same
                            // expression feeds SetMeasData below.
                            SetWriteText((CalibDpi(iR, CGlobal.gdCalibrationXData[CGlobal.giCalData], CGlobal.gdCalibrationYData[CGlobal.giCalData], AngleCalc(iCx, iCy, iCx + (int)dblDx, iCy - (int)dblDy)) / CGlobal.gdZoom).ToString(CGlobal.gsDigit), CGlobal.gsCalibrationMeasurement[CGlobal.giCalData]);
                            // A label angle of 30 matches the radius line's direction. If
                            // gbMeasurementText is set, the mode switches to Text so the next left
                            // click places the label.
                            tscTextAngle.Text = "30";
                            if (CGlobal.gbMeasurementText == true) ChgMode("Text");

                            // The numbers of the three arc points from giPointNo are joined with
                            // commas, for example "4,5,6", to identify the record.
                            str = CGlobal.giPointNo[0].ToString() + "," + CGlobal.giPointNo[1].ToString() + "," + CGlobal.giPointNo[2].ToString();
                            SetMeasData("半径", str,
                                        (CalibDpi(iR, CGlobal.gdCalibrationXData[CGlobal.giCalData], CGlobal.gdCalibrationYData[CGlobal.giCalData], AngleCalc(iCx, iCy, iCx + (int)dblDx, iCy - (int)dblDy)) / CGlobal.gdZoom).ToString(CGlobal.gsDigit),
                                        CGlobal.gsCalibrationMeasurement[CGlobal.giCalData]);

                            // The centre is recorded as a further point only after the
                            // measurement, and giPointCount returns to 0 for the next circle.
                            SetPointData("円中心点", iCx, iCy);
                            SetPointImg(iCx, iCy);
                            CGlobal.giPointCount = 0;
                        }
                        break;
                    case "Center" :         //領域の中心
                        // Center takes two points. The count is raised before storing, so the
                        // points still land at indices 0 and 1.
                        if (CGlobal.giSelPointCnt == 2) break;

                        SetPointData("点指定", CGlobal.giImgPtXPos, CGlobal.giImgPtYPos);
                        SetPointImg(CGlobal.giImgPtXPos, CGlobal.giImgPtYPos);

                        CGlobal.giPointCount = CGlobal.giPointCount + 1;

                        CGlobal.giPointDataX[CGlobal.giPointCount - 1] = CGlobal.giImgPtXPos;
                        CGlobal.giPointDataY[CGlobal.giPointCount - 1] = CGlobal.giImgPtYPos;

                        CGlobal.giAuxLineX1[0] = e.X;
                        CGlobal.giAuxLineY1[0] = e.Y;
                        CGlobal.gbMeasFlag = true;

                        if (CGlobal.giPointCount == 2 )
                        {
                            CGlobal.gbMeasFlag = false;

                            // Midpoint in polar form: half the distance along the direction from
                            // the first point to the second. For (10,20) and (30,20), half of 20
                            // along 0° gives (20,20). The offsets are rounded to the nearest
                            // pixel.
                            dblDx = Math.Sqrt(Math.Pow(CGlobal.giPointDataX[1] - CGlobal.giPointDataX[0], 2) + Math.Pow(CGlobal.giPointDataY[1] - CGlobal.giPointDataY[0], 2));
                            dblPa = Math.Atan2(CGlobal.giPointDataY[1] - CGlobal.giPointDataY[0], CGlobal.giPointDataX[1] - CGlobal.giPointDataX[0]);
                            dblDy = dblDx / 2;

                            iCx = (int)Math.Round(dblDy * Math.Cos(dblPa)) + CGlobal.giPointDataX[0];
                            iCy = (int)Math.Round(dblDy * Math.Sin(dblPa)) + CGlobal.giPointDataY[0];

                            // The joining line is drawn with both flags false, and only the
                            // midpoint is recorded as a new point; no measurement record is
                            // written.
                            SetLine(CGlobal.giPointDataX[0], CGlobal.giPointDataY[0], CGlobal.giPointDataX[1], CGlobal.giPointDataY[1], false, false);

                            SetPointData("中心点", iCx, iCy);
                            SetPointImg(iCx, iCy);

                            CGlobal.giPointCount = 0;
                        }
                        break;
                    case "Calib":
                        if (CGlobal.giSelPointCnt == 2) break;

                        // bCalibFlag stays true while the tscCalib entry is edited below. It is
                        // cleared on every way out of this case: the locked-entry error, a cancel,
                        // and the final line.
                        bCalibFlag = true;
                        // The last entry of tscCalib cannot be recalibrated. Choosing it clears
                        // giSelPointCnt and bCalibFlag and returns before any point is stored.
                        if (tscCalib.SelectedIndex == (tscCalib.Items.Count - 1))
                        {
                            MessageBox.Show("選択している校正データは変更できません。", "選択エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            CGlobal.giSelPointCnt = 0;
                            bCalibFlag = false;
                            return;
                        }

                        CGlobal.giPointDataX[CGlobal.giPointCount] = CGlobal.giImgPtXPos;
                        CGlobal.giPointDataY[CGlobal.giPointCount] = CGlobal.giImgPtYPos;

                        CGlobal.giPointCount = CGlobal.giPointCount + 1;

                        CGlobal.giAuxLineX1[0] = e.X;
                        CGlobal.giAuxLineY1[0] = e.Y;
                        CGlobal.gbMeasFlag = true;

                        if (CGlobal.giPointCount == 2)
                        {
                            CGlobal.gbMeasFlag = false;
                            ChgMode(CGlobal.gsModeBak);

                            // dblDx is the raw pixel distance between the two clicks, before
                            // calibration or zoom; the entered real length is divided by it.
                            dblDx = Math.Sqrt(Math.Pow(CGlobal.giPointDataX[1] - CGlobal.giPointDataX[0], 2) + Math.Pow(CGlobal.giPointDataY[1] - CGlobal.giPointDataY[0], 2));

                            frmInputCalib frmIC = new frmInputCalib();
                            // The dialog is filled with the current slot's name and unit, and
                            // ShowDialog blocks until it closes.
                            frmIC.SetCalName = CGlobal.gsCalibrationName[CGlobal.giCalData];
                            frmIC.SetMeasurement = CGlobal.gsCalibrationMeasurement[CGlobal.giCalData];
                            frmIC.ShowDialog();

                            // On cancel the dialog is disposed and break leaves the mode switch,
                            // so the scale, name and unit all stay unchanged.
                            if (frmIC.CancelFlag == true)       //中止的な
                            {
                                frmIC.Close();
                                frmIC.Dispose();
                                bCalibFlag = false;
                                break;
                            }

                            // 1 sets X only, 2 sets Y only, 3 sets both. Any other value, and two
                            // clicks on the same pixel, store nothing.
                            switch (dblDx == 0 ? 0 : frmIC.CalMode)
                            {
                                case 1:     //X方向
                                    // Scale = entered real length / pixel distance * gdZoom. The
                                    // multiplication by gdZoom cancels the division by gdZoom
                                    // applied to each measurement. Entering 50 for clicks 200 px
                                    // apart at zoom 2 stores 50 / 200 * 2 = 0.5.
                                    CGlobal.gdCalibrationXData[CGlobal.giCalData] = frmIC.InputData / dblDx * CGlobal.gdZoom;
                                    MessageBox.Show("スケール校正を記録しました。\n\rスケール校正値【X方向】：" + CGlobal.gdCalibrationXData[CGlobal.giCalData].ToString(), "校正値登録完了", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;
                                case 2:     //Y方向
                                    CGlobal.gdCalibrationYData[CGlobal.giCalData] = frmIC.InputData / dblDx * CGlobal.gdZoom;
                                    MessageBox.Show("スケール校正を記録しました。\n\rスケール校正値【Y方向】：" + CGlobal.gdCalibrationYData[CGlobal.giCalData].ToString(), "校正値登録完了", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;
                                case 3:     //XY方向
                                    CGlobal.gdCalibrationXData[CGlobal.giCalData] = frmIC.InputData / dblDx * CGlobal.gdZoom;
                                    CGlobal.gdCalibrationYData[CGlobal.giCalData] = frmIC.InputData / dblDx * CGlobal.gdZoom;
                                    MessageBox.Show("スケール校正を記録しました。\n\rスケール校正値【XY方向】：" + CGlobal.gdCalibrationXData[CGlobal.giCalData].ToString(), "校正値登録完了", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;
                            }
                            // An empty name from the dialog keeps the slot's existing name.
                            if (frmIC.CalName != "")
                            {
                                CGlobal.gsCalibrationName[CGlobal.giCalData] = frmIC.CalName;

                                // Slots 0 to 4 map to the menu items tsmiCalData1 to tsmiCalData5;
                                // any other giCalData renames no menu item.
                                switch (CGlobal.giCalData + 1)
                                {
                                    case 1:
                                        tsmiCalData1.Text = frmIC.CalName;
                                        break;
                                    case 2:
                                        tsmiCalData2.Text = frmIC.CalName;
                                        break;
                                    case 3:
                                        tsmiCalData3.Text = frmIC.CalName;
                                        break;
                                    case 4:
                                        tsmiCalData4.Text = frmIC.CalName;
                                        break;
                                    case 5:
                                        tsmiCalData5.Text = frmIC.CalName;
                                        break;
                                }
                            }
                            // The combo entry is renamed in place. Inserting at giCalData pushes
                            // the old entry to giCalData + 1, which is then removed. With
                            // giCalData 2, the new name sits at 2 and the old one, moved to 3, is
                            // dropped.
                            tscCalib.Items.Insert(CGlobal.giCalData, CGlobal.gsCalibrationName[CGlobal.giCalData]);
                            tscCalib.Items.RemoveAt(CGlobal.giCalData + 1);
                            tscCalib.Text = CGlobal.gsCalibrationName[CGlobal.giCalData];
                            // Where renaming the entry in place raised no SelectedIndexChanged
                            // (Mono), the handler is run here so the data is cleared and Tag
                            // follows the new name; after the event it returns at once.
                            CalibrationSelectionCore(tscCalib, EventArgs.Empty);

                            // An empty unit from the dialog keeps the old one. tsUnit shows the
                            // slot's unit either way.
                            if (frmIC.GetMeasurement != "")
                            {
                                CGlobal.gsCalibrationMeasurement[CGlobal.giCalData] = frmIC.GetMeasurement;
                            }
                            tsUnit.Text = CGlobal.gsCalibrationMeasurement[CGlobal.giCalData];

                            frmIC.Close();
                            frmIC.Dispose();

                            // The image is redrawn only after a completed, non-cancelled
                            // calibration.
                            ReDrawImg(CGlobal.giScrXPos, CGlobal.giScrYPos, CGlobal.giScrWid, CGlobal.giScrHgt);
                        }
                        bCalibFlag = false;
                        break;
                    case "Line":
                        // Line accepts up to 8192 points. At that count a click shows an error and
                        // stores nothing, but the points already taken can still be finished with
                        // a right click.
                        if (CGlobal.giPointCount >= 8192)
                        {
                            System.Windows.Forms.MessageBox.Show("これ以上ポイントを指定できません。", "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            break;
                        }

                        SetPointData("点指定", CGlobal.giImgPtXPos, CGlobal.giImgPtYPos);
                        SetPointImg(CGlobal.giImgPtXPos, CGlobal.giImgPtYPos);

                        CGlobal.giPointDataX[CGlobal.giPointCount] = CGlobal.giImgPtXPos;
                        CGlobal.giPointDataY[CGlobal.giPointCount] = CGlobal.giImgPtYPos;

                        // Each click after the first draws a segment from the previous point, and
                        // only the first segment gets its first flag set. The count rises after
                        // the segment, so index giPointCount is the new point here.
                        if (CGlobal.giPointCount == 1) SetLine(CGlobal.giPointDataX[CGlobal.giPointCount - 1], CGlobal.giPointDataY[CGlobal.giPointCount - 1], CGlobal.giPointDataX[CGlobal.giPointCount], CGlobal.giPointDataY[CGlobal.giPointCount], true, false);

                        if (CGlobal.giPointCount > 1) SetLine(CGlobal.giPointDataX[CGlobal.giPointCount - 1], CGlobal.giPointDataY[CGlobal.giPointCount - 1], CGlobal.giPointDataX[CGlobal.giPointCount], CGlobal.giPointDataY[CGlobal.giPointCount], false, false);

                        CGlobal.giPointCount = CGlobal.giPointCount + 1;

                        CGlobal.giAuxLineX1[0] = e.X;
                        CGlobal.giAuxLineY1[0] = e.Y;
                        CGlobal.gbMeasFlag = true;

                        break;
                    case "Diagonal":
                        // Diagonal takes two points and measures the straight distance between
                        // them.
                        if (CGlobal.giSelPointCnt == 2) break;

                        SetPointData("点指定", CGlobal.giImgPtXPos, CGlobal.giImgPtYPos);
                        SetPointImg(CGlobal.giImgPtXPos, CGlobal.giImgPtYPos);

                        CGlobal.giPointDataX[CGlobal.giPointCount] = CGlobal.giImgPtXPos;
                        CGlobal.giPointDataY[CGlobal.giPointCount] = CGlobal.giImgPtYPos;

                        CGlobal.giPointCount = CGlobal.giPointCount + 1;

                        CGlobal.giAuxLineX1[0] = e.X;
                        CGlobal.giAuxLineY1[0] = e.Y;
                        CGlobal.gbMeasFlag = true;

                        if (CGlobal.giPointCount == 2)
                        {
                            CGlobal.gbMeasFlag = false;
                            // The X and Y offsets are calibrated separately, with angle 0 for X
                            // and 90 for Y. Each is divided by gdZoom and the two are combined by
                            // Pythagoras. If CalibDpi returned the pixel offsets 30 and 40
                            // unchanged at zoom 1, the length would be 50.
                            dblDx = Math.Abs(Math.Sqrt(Math.Pow(CalibDpi((CGlobal.giPointDataX[1] - CGlobal.giPointDataX[0]), CGlobal.gdCalibrationXData[CGlobal.giCalData], CGlobal.gdCalibrationYData[CGlobal.giCalData], 0) / CGlobal.gdZoom, 2) + Math.Pow(CalibDpi((CGlobal.giPointDataY[1] - CGlobal.giPointDataY[0]), CGlobal.gdCalibrationXData[CGlobal.giCalData], CGlobal.gdCalibrationYData[CGlobal.giCalData], 90) / CGlobal.gdZoom, 2)));

                            str = CGlobal.giPointNo[0].ToString() + "," + CGlobal.giPointNo[1].ToString();
                            SetMeasData("長さ", str, dblDx.ToString(CGlobal.gsDigit), CGlobal.gsCalibrationMeasurement[CGlobal.giCalData]);

                            SetLine(CGlobal.giPointDataX[0], CGlobal.giPointDataY[0], CGlobal.giPointDataX[1], CGlobal.giPointDataY[1], true, true);
                            // giPointCount is cleared before AngleCalc below. AngleCalc still
                            // reads indices 0 and 1, because clearing the count leaves the stored
                            // coordinates in place.
                            CGlobal.giPointCount = 0;

                            SetWriteText(dblDx.ToString(CGlobal.gsDigit), CGlobal.gsCalibrationMeasurement[CGlobal.giCalData]);
                            // The label angle follows the measured line via AngleCalc, formatted
                            // with gsDigit.
                            tscTextAngle.Text = AngleCalc(CGlobal.giPointDataX[0], CGlobal.giPointDataY[0], CGlobal.giPointDataX[1], CGlobal.giPointDataY[1]).ToString(CGlobal.gsDigit);
                            if (CGlobal.gbMeasurementText == true)
                            {
                                ChgMode("Text");
                            }
                        }
                        break;
                    case "Width":
                        if (CGlobal.giSelPointCnt == 2) break;

                        SetPointData("点指定", CGlobal.giImgPtXPos, CGlobal.giImgPtYPos);
                        SetPointImg(CGlobal.giImgPtXPos, CGlobal.giImgPtYPos);

                        CGlobal.giPointCount = CGlobal.giPointCount + 1;

                        CGlobal.giPointDataX[CGlobal.giPointCount - 1] = CGlobal.giImgPtXPos;
                        CGlobal.giPointDataY[CGlobal.giPointCount - 1] = CGlobal.giImgPtYPos;

                        CGlobal.giAuxLineX1[0] = e.X;
                        CGlobal.giAuxLineY1[0] = e.Y;
                        CGlobal.gbMeasFlag = true;

                        if (CGlobal.giPointCount == 2)
                        {
                            CGlobal.gbMeasFlag = false;

                            // Only the horizontal offset counts, calibrated at angle 0; the Y
                            // difference does not enter the width.
                            dblDx = Math.Abs(CalibDpi((CGlobal.giPointDataX[1] - CGlobal.giPointDataX[0]), CGlobal.gdCalibrationXData[CGlobal.giCalData], CGlobal.gdCalibrationYData[CGlobal.giCalData], 0) / CGlobal.gdZoom);
                            str = CGlobal.giPointNo[0].ToString() + "," + CGlobal.giPointNo[1].ToString();
                            SetMeasData("幅", str, dblDx.ToString(CGlobal.gsDigit), CGlobal.gsCalibrationMeasurement[CGlobal.giCalData]);

                            // This draws a dimension: a vertical leader from each point to the
                            // middle height, and the measured line across at that height. For
                            // (10,20) and (110,60) the middle height is 20 + 40 / 2 = 40. That
                            // gives leaders (10,20)-(10,40) and (110,40)-(110,60) and the line
                            // (10,40)-(110,40). Integer division truncates, so a gap of 41 also
                            // puts it at 20 + 20.
                            SetLine(CGlobal.giPointDataX[0], CGlobal.giPointDataY[0], CGlobal.giPointDataX[0], CGlobal.giPointDataY[0] + (CGlobal.giPointDataY[1] - CGlobal.giPointDataY[0]) / 2, false, false);
                            SetLine(CGlobal.giPointDataX[1], CGlobal.giPointDataY[0] + (CGlobal.giPointDataY[1] - CGlobal.giPointDataY[0]) / 2, CGlobal.giPointDataX[1], CGlobal.giPointDataY[1], false, false);
                            SetLine(CGlobal.giPointDataX[0], CGlobal.giPointDataY[0] + (CGlobal.giPointDataY[1] - CGlobal.giPointDataY[0]) / 2, CGlobal.giPointDataX[1], CGlobal.giPointDataY[0] + (CGlobal.giPointDataY[1] - CGlobal.giPointDataY[0]) / 2, true, true);

                            CGlobal.giPointCount = 0;

                            SetWriteText(dblDx.ToString(CGlobal.gsDigit), CGlobal.gsCalibrationMeasurement[CGlobal.giCalData]);
                            tscTextAngle.Text = "0";
                            if (CGlobal.gbMeasurementText == true)
                            {
                                ChgMode("Text");
                            }
                        }
                        break;
                    case "Height":
                        if (CGlobal.giSelPointCnt == 2) break;

                        SetPointData("点指定", CGlobal.giImgPtXPos, CGlobal.giImgPtYPos);
                        SetPointImg(CGlobal.giImgPtXPos, CGlobal.giImgPtYPos);

                        CGlobal.giPointCount = CGlobal.giPointCount + 1;

                        CGlobal.giPointDataX[CGlobal.giPointCount - 1] = CGlobal.giImgPtXPos;
                        CGlobal.giPointDataY[CGlobal.giPointCount - 1] = CGlobal.giImgPtYPos;

                        CGlobal.giAuxLineX1[0] = e.X;
                        CGlobal.giAuxLineY1[0] = e.Y;
                        CGlobal.gbMeasFlag = true;

                        if (CGlobal.giPointCount == 2)
                        {
                            CGlobal.gbMeasFlag = false;

                            // Height mirrors Width: only the vertical offset counts, calibrated at
                            // angle 90 and made positive.
                            dblDx = Math.Abs(CalibDpi((CGlobal.giPointDataY[1] - CGlobal.giPointDataY[0]), CGlobal.gdCalibrationXData[CGlobal.giCalData], CGlobal.gdCalibrationYData[CGlobal.giCalData], 90) / CGlobal.gdZoom);
                            str = CGlobal.giPointNo[0].ToString() + "," + CGlobal.giPointNo[1].ToString();
                            SetMeasData("高さ", str, dblDx.ToString(CGlobal.gsDigit), CGlobal.gsCalibrationMeasurement[CGlobal.giCalData]);

                            // Here the leaders run horizontally to the middle X and the measured
                            // line is vertical there. With (10,20) and (110,60) the middle X is
                            // 60, giving (10,20)-(60,20), (60,60)-(110,60) and (60,20)-(60,60).
                            SetLine(CGlobal.giPointDataX[0],CGlobal.giPointDataY[0],
                                    CGlobal.giPointDataX[0] + (CGlobal.giPointDataX[1] - CGlobal.giPointDataX[0]) / 2, CGlobal.giPointDataY[0], 
                                    false, false);
                            SetLine(CGlobal.giPointDataX[0] + (CGlobal.giPointDataX[1] - CGlobal.giPointDataX[0]) / 2, CGlobal.giPointDataY[1],
                                    CGlobal.giPointDataX[1], CGlobal.giPointDataY[1],
                                    false, false);
                            SetLine(CGlobal.giPointDataX[0] + (CGlobal.giPointDataX[1] - CGlobal.giPointDataX[0]) / 2, CGlobal.giPointDataY[0],
                                    CGlobal.giPointDataX[0] + (CGlobal.giPointDataX[1] - CGlobal.giPointDataX[0]) / 2, CGlobal.giPointDataY[1],
                                    true, true);

                            CGlobal.giPointCount = 0;

                            SetWriteText(dblDx.ToString(CGlobal.gsDigit), CGlobal.gsCalibrationMeasurement[CGlobal.giCalData]);
                            tscTextAngle.Text = "90";
                            if (CGlobal.gbMeasurementText == true)
                            {
                                ChgMode("Text");
                            }
                        }
                        break;
                    case "Angle":
                        // Angle takes two lines of two points each, and ignores clicks while
                        // giSelPointCnt is 4.
                        if (CGlobal.giSelPointCnt == 4) break;

                        SetPointData("点指定", CGlobal.giImgPtXPos, CGlobal.giImgPtYPos);
                        SetPointImg(CGlobal.giImgPtXPos, CGlobal.giImgPtYPos);

                        CGlobal.giPointDataX[CGlobal.giPointCount] = CGlobal.giImgPtXPos;
                        CGlobal.giPointDataY[CGlobal.giPointCount] = CGlobal.giImgPtYPos;

                        CGlobal.giPointCount = CGlobal.giPointCount + 1;

                        CGlobal.giAuxLineX1[0] = e.X;
                        CGlobal.giAuxLineY1[0] = e.Y;
                        CGlobal.gbMeasFlag = true;

                        if (CGlobal.giPointCount == 2)
                        {
                            // After the second click the first line is drawn and gbMeasFlag drops
                            // until the third click sets it again.
                            SetLine(CGlobal.giPointDataX[0], CGlobal.giPointDataY[0], CGlobal.giPointDataX[1], CGlobal.giPointDataY[1], false, false);
                            CGlobal.gbMeasFlag = false;
                        }

                        if (CGlobal.giPointCount == 4)
                        {
                            CGlobal.gbMeasFlag = false;

                            // These directions use image Y without reversing it. Only the
                            // difference of the two is used, and flipping both signs leaves that
                            // difference unchanged.
                            double dblAngle1 = Math.Atan2(CGlobal.giPointDataY[1] - CGlobal.giPointDataY[0],CGlobal.giPointDataX[1] - CGlobal.giPointDataX[0]) * 180 / Math.PI;
                            double dblAngle2 = Math.Atan2(CGlobal.giPointDataY[3] - CGlobal.giPointDataY[2], CGlobal.giPointDataX[3] - CGlobal.giPointDataX[2]) * 180 / Math.PI;

                            // Each Atan2 gives a direction in (-180, 180], so the raw difference
                            // lies in [0, 360) and is folded into [0, 180]. Directions of 30° and
                            // 120° give 90. Directions of -150° and 100° give 250, which folds to
                            // 360 - 250 = 110.
                            angle = Math.Abs(dblAngle1 - dblAngle2);
                            if (angle > 180) angle = 360 - angle;

                            str = CGlobal.giPointNo[0].ToString() + "," + CGlobal.giPointNo[1].ToString() + "," + CGlobal.giPointNo[2].ToString() + "," + CGlobal.giPointNo[3].ToString();
                            // The angle is recorded in degrees with "deg." as its unit; no
                            // calibration or zoom applies to it.
                            SetMeasData("角度", str, angle.ToString(CGlobal.gsDigit), "deg.");

                            SetLine(CGlobal.giPointDataX[2], CGlobal.giPointDataY[2], CGlobal.giPointDataX[3], CGlobal.giPointDataY[3], false, false);
                            CGlobal.giPointCount = 0;

                            SetWriteText(angle.ToString(CGlobal.gsDigit), "deg.");
                            tscTextAngle.Text = "0";
                            if (CGlobal.gbMeasurementText == true)
                            {
                                ChgMode("Text");
                            }
                        }
                        break;
                    case "Area":
                        // Area has the same 8192-point limit as Line; a click at the limit stores
                        // nothing.
                        if (CGlobal.giPointCount >= 8192)
                        {
                            MessageBox.Show("これ以上ポイントを指定できません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        }
                        SetPointData("点指定", CGlobal.giImgPtXPos, CGlobal.giImgPtYPos);
                        SetPointImg(CGlobal.giImgPtXPos, CGlobal.giImgPtYPos);

                        CGlobal.giPointDataX[CGlobal.giPointCount] = CGlobal.giImgPtXPos;
                        CGlobal.giPointDataY[CGlobal.giPointCount] = CGlobal.giImgPtYPos;

                        // Both branches draw the same edge from the previous vertex. The closing
                        // edge back to the first vertex waits for the right click.
                        if (CGlobal.giPointCount == 1) SetLine(CGlobal.giPointDataX[CGlobal.giPointCount - 1], CGlobal.giPointDataY[CGlobal.giPointCount - 1], CGlobal.giPointDataX[CGlobal.giPointCount], CGlobal.giPointDataY[CGlobal.giPointCount], false, false);
                        if (CGlobal.giPointCount > 1) SetLine(CGlobal.giPointDataX[CGlobal.giPointCount - 1], CGlobal.giPointDataY[CGlobal.giPointCount - 1], CGlobal.giPointDataX[CGlobal.giPointCount], CGlobal.giPointDataY[CGlobal.giPointCount], false, false);

                        CGlobal.giPointCount = CGlobal.giPointCount + 1;

                        CGlobal.giAuxLineX1[0] = e.X;
                        CGlobal.giAuxLineY1[0] = e.Y;
                        CGlobal.gbMeasFlag = true;

                        break;
                }
            }
            else if (e.Button == MouseButtons.Middle)
            {
                // The middle button starts a scroll drag from the press position, flagged by
                // gbScrDrag rather than gbDrag.
                CGlobal.gbScrDrag = true;
                CGlobal.giDx = e.X;
                CGlobal.giDy = e.Y;
            }
            else if (e.Button == MouseButtons.Right)
            {
                switch (CGlobal.gsMode)
                {
                    // A right click in Text mode drops the pending label, restores gsModeBak and
                    // redraws the image.
                    case "Text":
                        CGlobal.gbDrag = false;
                        ChgMode(CGlobal.gsModeBak);
                        ReDrawImg(CGlobal.giScrXPos, CGlobal.giScrYPos, CGlobal.giScrWid, CGlobal.giScrHgt);
                        break;
                    case "Line":
                        // With fewer than 2 points an error is shown and ClearGridSel runs. The
                        // points already taken are kept, so more can still be added.
                        if (CGlobal.giPointCount < 2)
                        {
                            MessageBox.Show("測定するポイントは2点以上選択してください。", "指定ポイント数エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            ClearGridSel();
                            break;
                        }
                        CGlobal.gbMeasFlag = false;

                        str = "";
                        dblDx = 0;
                        // The loop redraws every segment and sums their calibrated lengths, each
                        // worked out as in Diagonal. The last index adds no segment and only
                        // appends its point number.
                        for (i = 0; i < CGlobal.giPointCount; i++)
                        {
                            if (i != CGlobal.giPointCount - 1)
                            {
                                dblDx = dblDx + Math.Abs(Math.Sqrt(Math.Pow(CalibDpi((CGlobal.giPointDataX[i + 1] - CGlobal.giPointDataX[i]), CGlobal.gdCalibrationXData[CGlobal.giCalData], CGlobal.gdCalibrationYData[CGlobal.giCalData], 0) / CGlobal.gdZoom, 2) 
                                                                    + Math.Pow(CalibDpi((CGlobal.giPointDataY[i + 1] - CGlobal.giPointDataY[i]), CGlobal.gdCalibrationXData[CGlobal.giCalData], CGlobal.gdCalibrationYData[CGlobal.giCalData],90) / CGlobal.gdZoom, 2)));

                                // Flags mark the segment's place in the line. With exactly 2
                                // points, index 0 is also count minus 2, so the only segment takes
                                // the last-segment flags (false, true).
                                if (i == CGlobal.giPointCount - 2)
                                {
                                    SetLine(CGlobal.giPointDataX[i], CGlobal.giPointDataY[i], CGlobal.giPointDataX[i + 1], CGlobal.giPointDataY[i + 1], false, true);
                                }
                                else if (i == 0)
                                {
                                    SetLine(CGlobal.giPointDataX[i], CGlobal.giPointDataY[i], CGlobal.giPointDataX[i + 1], CGlobal.giPointDataY[i + 1], true, false);
                                }
                                else
                                {
                                    SetLine(CGlobal.giPointDataX[i], CGlobal.giPointDataY[i], CGlobal.giPointDataX[i + 1], CGlobal.giPointDataY[i + 1], false, false);
                                }
                            }
                            str = str + CGlobal.giPointNo[i].ToString() + ",";
                        }
                        // This drops the trailing comma, so "1,2,3," becomes "1,2,3". The count
                        // check guarantees at least one number is present.
                        str = str.Substring(0, str.Length - 1);

                        SetMeasData("長さ", str, dblDx.ToString(CGlobal.gsDigit), CGlobal.gsCalibrationMeasurement[CGlobal.giCalData]);
                        CGlobal.giPointCount = 0;

                        SetWriteText(dblDx.ToString(CGlobal.gsDigit), CGlobal.gsCalibrationMeasurement[CGlobal.giCalData]);
                        // A polyline length is labelled horizontally, with angle 0.
                        tscTextAngle.Text = "0";
                        if (CGlobal.gbMeasurementText == true)
                        {
                            ChgMode("Text");
                        }
                        break;
                    case "Area":        //面積
                        // An area needs at least 3 vertices. Fewer shows an error, runs
                        // ClearGridSel and keeps the collected points.
                        if (CGlobal.giPointCount < 3)
                        {
                            MessageBox.Show("測定するポイントは3点以上選択してください。", "指定ポイント数エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            ClearGridSel();
                            break;
                        }
                        CGlobal.gbMeasFlag = false;

                        str = "";
                        double[] x1 = new double[CGlobal.giPointCount];
                        double[] y1 = new double[CGlobal.giPointCount];

                        // The closing edge from the last vertex back to the first is drawn only
                        // now, when the polygon is finished.
                        SetLine(CGlobal.giPointDataX[CGlobal.giPointCount - 1], CGlobal.giPointDataY[CGlobal.giPointCount - 1], CGlobal.giPointDataX[0], CGlobal.giPointDataY[0], false, false);
                        for (i = 0; i < CGlobal.giPointCount; i++)
                        {
                            // Vertices are converted to calibrated units per axis and divided by
                            // gdZoom before AreaCalc.
                            // The result is labelled in the squared unit.
                            x1[i] = CalibDpi(CGlobal.giPointDataX[i], CGlobal.gdCalibrationXData[CGlobal.giCalData], CGlobal.gdCalibrationYData[CGlobal.giCalData], 0) / CGlobal.gdZoom;
                            y1[i] = CalibDpi(CGlobal.giPointDataY[i], CGlobal.gdCalibrationXData[CGlobal.giCalData], CGlobal.gdCalibrationYData[CGlobal.giCalData], 90) / CGlobal.gdZoom;
                            str = str + CGlobal.giPointNo[i].ToString() + ",";
                        }
                        str = str.Substring(0, str.Length - 1);

                        // AreaCalc receives the vertex count and the two arrays, each exactly that
                        // long and in click order.
                        dblMenseki = AreaCalc(CGlobal.giPointCount, x1, y1);
                        SetMeasData("面積", str, dblMenseki.ToString(CGlobal.gsDigit), CGlobal.gsCalibrationMeasurement[CGlobal.giCalData] + "²");
                        CGlobal.giPointCount = 0;

                        SetWriteText(dblMenseki.ToString(CGlobal.gsDigit), CGlobal.gsCalibrationMeasurement[CGlobal.giCalData] + "²");
                        tscTextAngle.Text = "0";
                        if (CGlobal.gbMeasurementText == true)
                        {
                            ChgMode("Text");
                        }
                        break;
                }
            }
            // This refresh runs after every press not ended by an early return, including ignored
            // clicks and the middle and right buttons.
            picSubImage.Refresh();
            ViewPointReDraw();
        }

    }
}
