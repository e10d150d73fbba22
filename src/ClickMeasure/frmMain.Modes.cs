/*
 * Handles mouse movement and button release over the main image, and switches the measuring tool's
 * mode. On each move, the handler records the cursor in CGlobal and pans the view during a Move
 * drag or a scroll-bar drag. It then redraws the rubber-band line, converts the image point into
 * calibrated X/Y values relative to the reference point, and refreshes the status bar. ChgMode
 * deals with zoom, fit, undo and redo requests itself and sends every other mode name through
 * ExecuteEdit to ChangeModeCore. ChangeModeCore clears the toolbar checks and then either arms a
 * mode with an instruction message or, when points are already in giSelPointData, computes, draws
 * and records the measurement at once. Measuring branches may call ChgMode("Text") from inside
 * themselves, so the result label follows the cursor while their own later steps still run.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ClickMeasure
{
    /// <summary>
    /// クリックだけでライン、角度、円等を測定するツール
    /// </summary>
    /// <remarks></remarks>
    public partial class frmMain : Form
    {
        /// <summary>
        /// マウスムーブイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void PicImage_MouseMove(object sender, MouseEventArgs e)
        {
            // The raw cursor position in picImage is stored globally so that the drag deltas below
            // and other handlers all read the same coordinates.
            CGlobal.giMouseXPos = e.X;
            CGlobal.giMouseYPos = e.Y;
            // This is called here with the cursor before any pan, and again near the end with the
            // same position, so whatever it derives also reflects the final scroll position.
            UpdateImagePosition(e.X, e.Y);

            // 画像補正時のマウス移動処理を移動
            if (CGlobal.gbDrag == true)
            {
                // gsMode is compared as a plain string, so these labels must match exactly the
                // names that ChangeModeCore stores.
                switch (CGlobal.gsMode)
                {
                    // giDx/giDy hold the cursor position the last pan step was taken from. Each
                    // event scrolls by the difference from it and then moves it forward to the
                    // current cursor.
                    case "Move":
                        // カーソルの動いた分画像を移動する
                        CGlobal.giScrXPos -= DragStep(CGlobal.giMouseXPos - CGlobal.giDx, ref dragRestX);
                        // Screen-pixel movement divided by viewZoom gives image pixels, so at
                        // viewZoom 2.0 a 10 px drag scrolls 5 px. Subtracting makes the image
                        // follow the cursor. The part of a move that does not make a whole image
                        // pixel is carried to the next event, so slow drags at high zoom still
                        // move the image.
                        CGlobal.giScrYPos -= DragStep(CGlobal.giMouseYPos - CGlobal.giDy, ref dragRestY);

                        // 補助ラインもカーソルの動いた分移動させる
                        CGlobal.giAuxLineX1[0] += CGlobal.giMouseXPos - CGlobal.giDx;
                        // The aux line's start is in screen pixels, because its end is set
                        // straight from the cursor below. So it shifts by the raw screen delta,
                        // not by the zoom-scaled DragStep value.
                        CGlobal.giAuxLineY1[0] += CGlobal.giMouseYPos - CGlobal.giDy;

                        // 次桁用に座標変換
                        CGlobal.giDx = CGlobal.giMouseXPos;
                        // Moving the stored position forward makes the next event's delta
                        // incremental. Without it, each event would repeat the whole distance
                        // since the drag began, and the pan would speed up.
                        CGlobal.giDy = CGlobal.giMouseYPos;

                        // 再描画
                        ReDrawImg(CGlobal.giScrXPos, CGlobal.giScrYPos, CGlobal.giScrWid, CGlobal.giScrHgt);

                        break;
                    // Text mode keeps gbDrag set, so on every move the label is drawn again at the
                    // current image point. The angle box is parsed with Convert.ToSingle on each
                    // event, so it has to hold a number, and its sign is flipped before drawing.
                    case "Text":
                        // メインフレーム上に記入する
                        WriteAuxString(CGlobal.giImgPtXPos, CGlobal.giImgPtYPos, txtText.Text, CGlobal.giFontSize, Convert.ToSingle(tscTextAngle.Text) * -1, new SolidBrush(CGlobal.colFontColor));
                        break;
                }
            }

            // ポイント間のライン表示
            if (CGlobal.gbMeasFlag == true)
            {
                // 補助線
                CGlobal.giAuxLineX2[0] = CGlobal.giMouseXPos;
                // While a measurement is under way, the rubber-band line's end follows the cursor,
                // and SetAuxLine redraws it with its second argument true. Outside measuring, the
                // aux branch below draws it with false instead.
                CGlobal.giAuxLineY2[0] = CGlobal.giMouseYPos;

                // Graphicsオブジェクトにラインの再描画を実行する。
                SetAuxLine(0, true);
            }
            // ポイント間のライン表示
            else if (CGlobal.gbAuxFlag == true)
            {
                // 補助線の表示
                SetAuxLine(0, false);

                //       プレビューエリアにグリッドから選択されたポイント情報とラインを表示する
                CGlobal.imgMainDoubleBuffer.Refresh();
            }

            //★スクロールバー用
            if (CGlobal.gbScrDrag == true)
            {
                // カーソルの動いた分画像を移動する
                CGlobal.giScrXPos -= DragStep(CGlobal.giMouseXPos - CGlobal.giDx, ref dragRestX);
                // This pan shares dragRestX and dragRestY with the Move pan, so a fraction left
                // over from either drag carries into the next step.
                CGlobal.giScrYPos -= DragStep(CGlobal.giMouseYPos - CGlobal.giDy, ref dragRestY);

                // 補助ラインもカーソルの動いた分移動させる
                CGlobal.giAuxLineX1[0] += CGlobal.giMouseXPos - CGlobal.giDx;
                // This is the same pan as the Move drag above, driven by the scroll-bar drag flag,
                // and the aux line start is moved by adding the screen delta there too.
                CGlobal.giAuxLineY1[0] += CGlobal.giMouseYPos - CGlobal.giDy;

                // 次桁用に座標変換
                CGlobal.giDx = CGlobal.giMouseXPos;
                // As in the Move branch, the stored position must move forward here, or the
                // scroll-bar drag would keep adding the full offset.
                CGlobal.giDy = CGlobal.giMouseYPos;

                // 再描画
                ReDrawImg(CGlobal.giScrXPos, CGlobal.giScrYPos, CGlobal.giScrWid, CGlobal.giScrHgt);
            }
            // This second call runs after any pan above, so the image-point fields used in the
            // coordinate conversion below match the scrolled view.
            UpdateImagePosition(CGlobal.giMouseXPos, CGlobal.giMouseYPos);

            // X is the image point's offset from the reference point, converted at angle 0 with
            // the calibration entry selected by giCalData and then divided by gdZoom. The same
            // entry indexes the unit name shown in the status bar.
            CGlobal.gdXmm = CalibDpi(CGlobal.giImgPtXPos - CGlobal.giRefXPos, CGlobal.gdCalibrationXData[CGlobal.giCalData], CGlobal.gdCalibrationYData[CGlobal.giCalData], 0) / CGlobal.gdZoom;
            // Y is converted at angle 90 and negated. Screen rows grow downward, so this gives
            // points above the reference point the opposite sign to their raw pixel difference.
            CGlobal.gdYmm = CalibDpi(CGlobal.giImgPtYPos - CGlobal.giRefYPos, CGlobal.gdCalibrationXData[CGlobal.giCalData], CGlobal.gdCalibrationYData[CGlobal.giCalData], 90) / CGlobal.gdZoom * -1;

            // bmScrImg is null until an image is loaded, so the zoom preview is redrawn only when
            // there is a screen image to sample.
            if (CGlobal.bmScrImg != null)
            {
                ReDrawZoom(CGlobal.bmScrImg);
            }

            // The status bar is rebuilt on every move from the current mode, its instruction
            // message and both coordinates, formatted with gsDigit and followed by the unit of the
            // current calibration entry.
            tslMessage.Text = "【" + CGlobal.gsMode + "】" + "　" + CGlobal.gsTeachMsg;
            tsMsgX.Text = "X : " + CGlobal.gdXmm.ToString(CGlobal.gsDigit) + " " + CGlobal.gsCalibrationMeasurement[CGlobal.giCalData];
            tsMsgY.Text = "Y : " + CGlobal.gdYmm.ToString(CGlobal.gsDigit) + " " + CGlobal.gsCalibrationMeasurement[CGlobal.giCalData];
        }

        /// <summary>
        /// Image pixels to scroll for a drag of iDelta screen pixels. The fraction not applied
        /// yet is kept in dRest and added to the next move.
        /// </summary>
        private int DragStep(int iDelta, ref double dRest)
        {
            // iDelta is an int, but viewZoom makes this a floating-point division, and the rest
            // from the previous call is added. At viewZoom 3.0, three 1 px moves give 0.33, then
            // 0.67 and then 1.0 with the carried rests, so the image scrolls by 0, 1 and 0 pixels.
            double dMove = iDelta / viewZoom + dRest;
            // Math.Round uses banker's rounding by default, so a 0.5 rounds to 0 and a 1.5 to 2.
            // Because the leftover is kept, the total pan does not drift either way.
            int iMove = (int)Math.Round(dMove);
            // The leftover stays within plus or minus one half, so no error builds up over a long
            // drag.
            dRest = dMove - iMove;
            return iMove;
        }

        /// <summary>
        /// MouseUp時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void PicImage_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a Move drag ends here. In Text mode gbDrag stays set, so the text keeps
            // following the cursor after the button is released.
            if (CGlobal.gbDrag == true && CGlobal.gsMode == "Move")
            {
                // The Move drag flag is cleared on release so that later mouse moves stop panning
                // the image.
                CGlobal.gbDrag = false;
            }

            // サブ画像を元にもどす
            picSubImage.Refresh();

            // ビューポイントを再描画
            ViewPointReDraw();

            //★スクロールバー用
            if (CGlobal.gbScrDrag == true)
            {
                // Releasing the button also ends a scroll-bar drag. The sub-image refresh and the
                // view-point redraw above run on every release, whether or not a drag was active.
                CGlobal.gbScrDrag = false;
            }
        }

        /// <summary>
        /// モードを変更する
        /// </summary>
        /// <param name="sMode"></param>
        /// <remarks></remarks>
        private void ChgMode(string sMode)
        {
            // ズーム／全体表示は編集系とは独立して処理する
            if (sMode == "Zoom")
            {
                // View requests return before ExecuteEdit, so they leave gsMode, gsModeBak and the
                // toolbar checks unchanged.
                PromptZoom();
                return;
            }

            if (sMode == "FullSize")
            {
                // FullSize and Zoom100 both set the view factor to 1.0 around ViewCenter.
                SetViewZoom(1.0, ViewCenter);
                return;
            }

            if (sMode == "ZoomMinus")
            {
                // ZoomMinus and ZoomPlus use the same 1.2 step in opposite directions. For
                // example, 1.0 goes to about 0.833 and back to 1.0, unless SetViewZoom limits the
                // value.
                SetViewZoom(viewZoom / 1.2, ViewCenter);
                return;
            }

            if (sMode == "ZoomPlus")
            {
                SetViewZoom(viewZoom * 1.2, ViewCenter);
                return;
            }

            if (sMode == "Zoom100")
            {
                SetViewZoom(1.0, ViewCenter);
                return;
            }

            if (sMode == "ZoomFull")
            {
                // ZoomFull does not set a fixed factor; it calls FitImage.
                FitImage();
                return;
            }

            if (sMode == "Redo")
            {
                // Redo and Undo share RestoreEdit and differ only in its flag.
                RestoreEdit(redo: true);
                return;
            }

            if (sMode == "Undo")
            {
                RestoreEdit(redo: false);
                return;
            }

            // Every other name, including ones that ChangeModeCore does not know, is run through
            // ExecuteEdit with ChangeModeCore as the action. The recursive ChgMode("Text") calls
            // inside the measuring branches go this way too.
            ExecuteEdit(() => ChangeModeCore(sMode));
        }

        /// <summary>
        /// Each measuring case checks giSelPointCnt. Zero only arms the mode and shows its
        /// instruction, a wrong count shows an error and clears the selection while keeping the
        /// mode, and the right count computes, draws and records the result immediately.
        /// </summary>
        private void ChangeModeCore(string sMode)
        {
            int i;
            double dx, dArea, r, dHalf;
            int iGx = 0, iGy = 0, iR = 0;
            string str;

            // The click counter is reset on every switch, including the recursive switch to Text,
            // so any points clicked for the previous mode are dropped.
            CGlobal.giPointCount = 0;    // Point Count Initialization

            // save prev mode before setting new mode.
            if (CGlobal.gsMode != sMode)
            {
                // gsModeBak changes only when the mode really changes, so choosing the same mode
                // again keeps the earlier previous mode. A Circle-to-Text recursion stores
                // "Circle".
                CGlobal.gsModeBak = CGlobal.gsMode;
            }
            // 現在モードを保存する
            CGlobal.gsMode = sMode;

            // ツールバー機能ボタン部分の全ボタンをUNcheck
            this.tsbPoint.Checked = false;
            this.tsbCircle.Checked = false;
            this.tsbCenter.Checked = false;
            this.tsbLine.Checked = false;
            this.tsbDiagonal.Checked = false;
            this.tsbHeight.Checked = false;
            this.tsbWidth.Checked = false;
            this.tsbAngle.Checked = false;
            this.tsbCalib.Checked = false;
            this.tsbCorrection.Checked = false;
            this.tsbCorrectionV.Checked = false;
            this.tsbZoom.Checked = false;
            this.tsbFullSize.Checked = false;
            this.tsbMove.Checked = false;
            this.tsbRefPoint.Checked = false;
            this.tsbArea.Checked = false;
            this.tsbText.Checked = false;

            // Without a loaded image, any requested mode is replaced by Move before the switch, so
            // only the Move case runs.
            if (CGlobal.gbImageLoadFlag == false)
            {
                // 画像未読込の場合は「Move」に戻しておく
                CGlobal.gsMode = "Move";
                this.tsbLine.Checked = false;
            }

            // This stops the rubber-band line in MouseMove until new points are clicked, and ends
            // a pending label drag (Text sets it again).
            CGlobal.gbMeasFlag = false;
            // gbDrag is cleared for every mode here and set again only by the Text case.
            CGlobal.gbDrag = false;
            switch (CGlobal.gsMode)
            {
                // Setting gbDrag makes MouseMove draw the label at the cursor. MouseUp does not
                // clear it in Text mode, so the label keeps following the cursor until another
                // mode switch clears the flag.
                case "Text": // テキストを記入します。
                    {
                        this.tsbText.Checked = true;

                        CGlobal.gsTeachMsg = "テキストを記入します。記入したい位置でクリックしてください。";
                        CGlobal.gbDrag = true;
                        break;
                    }
                // 点の座標を求めます。
                case "Point": // 点の座標を求めます。
                    {
                        this.tsbPoint.Checked = true;

                        CGlobal.gsTeachMsg = "ポイントをクリックしてください。";
                        break;
                    }
                // 円の中心と半径を求めます。
                case "Circle": // 円の中心と半径を求めます。
                    {
                        this.tsbCircle.Checked = true;

                        CGlobal.gsTeachMsg = "円の中心と半径を求めます。円弧の3点を指定してください。";

                        // With nothing selected, the mode only waits for clicks and shows its
                        // instruction.
                        if (CGlobal.giSelPointCnt == 0)
                        {
                            break;
                        }

                        // A wrong point count keeps Circle mode but empties the selection, so the
                        // user selects again.
                        if (CGlobal.giSelPointCnt != 3)
                        {
                            MessageBox.Show("選択するポイントは3点のみにしてください。", "指定ポイント数エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            ClearGridSel();
                            break;
                        }

                        // CalcCircle returns the centre and the radius as integer pixels through
                        // its ref arguments.
                        ImageProcessor.CImgProc.CalcCircle(CGlobal.giSelPointDataX[0], CGlobal.giSelPointDataY[0], CGlobal.giSelPointDataX[1], CGlobal.giSelPointDataY[1], CGlobal.giSelPointDataX[2], CGlobal.giSelPointDataY[2], ref iGx, ref iGy, ref iR);

                        // The fitted circle is drawn in full, from 0 to 360 degrees, in red.
                        SetCircleImg(iGx, iGy, iR, 0f, 360f, Color.Red);

                        // channge meas to text
                        int gx2 = (int)(iR * Math.Cos(Math.PI / 6));
                        int gy2 = (int)(iR * Math.Sin(Math.PI / 6));
                        SetLine(iGx, iGy, iGx + gx2, iGy - gy2, bounding: true, arrow: true);
                        // iR is the radius in pixels. CalibDpi gets the angle of the drawn
                        // radius line, so the X and Y calibration data apply along that
                        // direction. The result is then divided by gdZoom.
                        dx = CalibDpi(iR, CGlobal.gdCalibrationXData[CGlobal.giCalData], CGlobal.gdCalibrationYData[CGlobal.giCalData], AngleCalc(iGx, iGy, iGx + gx2, iGy - gy2)) / CGlobal.gdZoom;
                        // The label text and unit are stored before the Text switch, and the text
                        // angle of 30 matches the drawn radius line, so the label lies along it.
                        SetWriteText(dx.ToString(CGlobal.gsDigit), CGlobal.gsCalibrationMeasurement[CGlobal.giCalData]);
                        this.tscTextAngle.Text = "30";
                        if (CGlobal.gbMeasurementText == true)
                        {
                            // Recursive mode switch: ChangeModeCore("Text") runs inside this call
                            // and sets gsMode to "Text" and gbDrag. Its Text branch does not call
                            // ClearGridSel, so the lines after this can still read giSelPointData
                            // and giPointNo. SetWriteText and the text angle have to be set before
                            // this call so the text is ready when Text mode starts.
                            ChgMode("Text");
                        }

                        // Point numbers are listed from the third selected point to the first.
                        str = CGlobal.giPointNo[2].ToString() + "," + CGlobal.giPointNo[1].ToString() + "," + CGlobal.giPointNo[0].ToString();
                        // The radius recorded here uses the same expression as dx above, evaluated
                        // again.
                        SetMeasData("半径", str, (CalibDpi(iR, CGlobal.gdCalibrationXData[CGlobal.giCalData], CGlobal.gdCalibrationYData[CGlobal.giCalData], AngleCalc(iGx, iGy, iGx + gx2, iGy - gy2)) / CGlobal.gdZoom).ToString(CGlobal.gsDigit), CGlobal.gsCalibrationMeasurement[CGlobal.giCalData]);
                        // The fitted centre is added as a named point and marked on the image.
                        SetPointData("円中心点", iGx, iGy);
                        SetPointImg(iGx, iGy);
                        ClearGridSel();

                        break;
                    }
                // 中心点を求めます。
                case "Center": // 中心点を求めます。
                    {
                        this.tsbCenter.Checked = true;

                        CGlobal.gsTeachMsg = "線の中心を求めます。直線の2点を指定してください。";

                        if (CGlobal.giSelPointCnt == 0)
                        {
                            break;
                        }

                        if (CGlobal.giSelPointCnt != 2)
                        {
                            MessageBox.Show("選択するポイントは2点のみにしてください。", "指定ポイント数エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            ClearGridSel();
                            break;
                        }

                        // r is the pixel distance between the two points, and dx, reused here as
                        // an angle in radians, is the line's direction from the first point to the
                        // second.
                        r = Math.Sqrt(Math.Pow(CGlobal.giSelPointDataX[1] - CGlobal.giSelPointDataX[0], 2) + Math.Pow(CGlobal.giSelPointDataY[1] - CGlobal.giSelPointDataY[0], 2));
                        dx = Math.Atan2(CGlobal.giSelPointDataY[1] - CGlobal.giSelPointDataY[0], CGlobal.giSelPointDataX[1] - CGlobal.giSelPointDataX[0]);
                        dHalf = r / 2.0;
                        iGx = (int)Math.Round(dHalf * Math.Cos(dx)) + CGlobal.giSelPointDataX[0];
                        // The midpoint is taken as half the length along the line's direction,
                        // with each offset rounded to the nearest pixel. For (0,0)–(6,6): r ≈
                        // 8.49, the offsets are 3.0 and 3.0, giving (3,3).
                        iGy = (int)Math.Round(dHalf * Math.Sin(dx)) + CGlobal.giSelPointDataY[0];

                        // Only the segment itself is drawn, with the default SetLine options, and
                        // the midpoint is recorded as a named point.
                        SetLine(CGlobal.giSelPointDataX[0], CGlobal.giSelPointDataY[0], CGlobal.giSelPointDataX[1], CGlobal.giSelPointDataY[1]);
                        SetPointData("中心点", iGx, iGy);
                        SetPointImg(iGx, iGy);
                        ClearGridSel();

                        break;
                    }
                // 線の連続長を求めます。
                case "Line": // 線の連続長を求めます。
                    {
                        this.tsbLine.Checked = true;

                        CGlobal.gsTeachMsg = "連続線の長さを測定します。ポイント2点以上指定してください。右クリックで決定です。";

                        if (CGlobal.giSelPointCnt == 0)
                        {
                            break;
                        }

                        if (CGlobal.giSelPointCnt < 2)
                        {
                            MessageBox.Show("測定するポイントは2点以上選択してください。", "指定ポイント数エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            ClearGridSel();
                            break;
                        }

                        str = string.Empty;
                        double LineLen = 0;
                        // The loop runs from the last selected point to the first. Each segment
                        // between i and i+1 is converted per axis (X at angle 0, Y at angle 90)
                        // and divided by gdZoom, then its length is taken with Pythagoras and
                        // added to LineLen.
                        for (i = CGlobal.giSelPointCnt - 1; i >= 0; i -= 1)
                        {
                            // The first pass, at the last point, has no following point, so it
                            // only adds that point's number to str.
                            if (i != CGlobal.giSelPointCnt - 1)
                            {
                                LineLen = LineLen + Math.Abs(Math.Sqrt(Math.Pow(CalibDpi(CGlobal.giSelPointDataX[i + 1] - CGlobal.giSelPointDataX[i], CGlobal.gdCalibrationXData[CGlobal.giCalData], CGlobal.gdCalibrationYData[CGlobal.giCalData], 0) / CGlobal.gdZoom, 2) + Math.Pow(CalibDpi(CGlobal.giSelPointDataY[i + 1] - CGlobal.giSelPointDataY[i], CGlobal.gdCalibrationXData[CGlobal.giCalData], CGlobal.gdCalibrationYData[CGlobal.giCalData], 90) / CGlobal.gdZoom, 2)));

                                // ラインを表示
                                if (i == CGlobal.giSelPointCnt - 2)
                                {
                                    // The segment between the last two points is processed first
                                    // and gets the arrow. With exactly two points, i = 0 is also
                                    // this case, so that single segment gets only an arrow and no
                                    // bounding.
                                    SetLine(CGlobal.giSelPointDataX[i], CGlobal.giSelPointDataY[i], CGlobal.giSelPointDataX[i + 1], CGlobal.giSelPointDataY[i + 1], bounding: false, arrow: true); // 終端を矢印にする。
                                }
                                else if (i == 0)
                                {
                                    // The segment that starts at the first point is drawn with
                                    // bounding and no arrow. Inner segments use the default style.
                                    SetLine(CGlobal.giSelPointDataX[i], CGlobal.giSelPointDataY[i], CGlobal.giSelPointDataX[i + 1], CGlobal.giSelPointDataY[i + 1], bounding: true, arrow: false); // 始端を矢印にする。
                                }
                                else
                                {
                                    SetLine(CGlobal.giSelPointDataX[i], CGlobal.giSelPointDataY[i], CGlobal.giSelPointDataX[i + 1], CGlobal.giSelPointDataY[i + 1]);
                                }
                            }
                            // Point numbers are appended from the last to the first, each followed
                            // by a comma.
                            str = str + CGlobal.giPointNo[i].ToString() + ",";
                        }

                        // This drops the trailing comma. At least two points are guaranteed here,
                        // so str is never empty.
                        str = str.Substring(0, str.Length - 1);
                        SetWriteText(LineLen.ToString(CGlobal.gsDigit), CGlobal.gsCalibrationMeasurement[CGlobal.giCalData]);
                        // The label for a polyline is written horizontally.
                        this.tscTextAngle.Text = "0";
                        if (CGlobal.gbMeasurementText == true)
                        {
                            ChgMode("Text");
                        }
                        // The Text switch above does not clear the selection, so str and LineLen
                        // are still valid when the result is recorded after it.
                        SetMeasData("長さ", str, LineLen.ToString(CGlobal.gsDigit), CGlobal.gsCalibrationMeasurement[CGlobal.giCalData]);
                        ClearGridSel();

                        break;
                    }
                // 線の長さを求めます。
                case "Diagonal": // 斜めの長さを求めます。（写真測量などに使える？）
                    {
                        this.tsbDiagonal.Checked = true;

                        CGlobal.gsTeachMsg = "線の長さを測定します。ポイント2点を指定してください。";

                        if (CGlobal.giSelPointCnt == 0)
                        {
                            break;
                        }

                        if (CGlobal.giSelPointCnt != 2)
                        {
                            MessageBox.Show("測定するポイントは2点のみの選択にしてください。", "指定ポイント数エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            ClearGridSel();
                            break;
                        }

                        // The two points are converted per axis like one Line segment, and the
                        // calibrated length is taken with Pythagoras.
                        dx = Math.Abs(Math.Sqrt(Math.Pow(CalibDpi(CGlobal.giSelPointDataX[1] - CGlobal.giSelPointDataX[0], CGlobal.gdCalibrationXData[CGlobal.giCalData], CGlobal.gdCalibrationYData[CGlobal.giCalData], 0) / CGlobal.gdZoom, 2) + Math.Pow(CalibDpi(CGlobal.giSelPointDataY[1] - CGlobal.giSelPointDataY[0], CGlobal.gdCalibrationXData[CGlobal.giCalData], CGlobal.gdCalibrationYData[CGlobal.giCalData], 90) / CGlobal.gdZoom, 2)));

                        str = CGlobal.giPointNo[1].ToString() + "," + CGlobal.giPointNo[0].ToString();
                        SetMeasData("長さ", str, dx.ToString(CGlobal.gsDigit), CGlobal.gsCalibrationMeasurement[CGlobal.giCalData]);
                        SetLine(CGlobal.giSelPointDataX[0], CGlobal.giSelPointDataY[0], CGlobal.giSelPointDataX[1], CGlobal.giSelPointDataY[1], bounding: true, arrow: true);
                        SetWriteText(dx.ToString(CGlobal.gsDigit), CGlobal.gsCalibrationMeasurement[CGlobal.giCalData]);
                        // The label angle is the line's own angle from AngleCalc, so the written
                        // length runs along the measured line.
                        this.tscTextAngle.Text = AngleCalc(CGlobal.giSelPointDataX[0], CGlobal.giSelPointDataY[0], CGlobal.giSelPointDataX[1], CGlobal.giSelPointDataY[1]).ToString(CGlobal.gsDigit);
                        if (CGlobal.gbMeasurementText == true)
                        {
                            ChgMode("Text");
                        }
                        ClearGridSel();

                        break;
                    }
                // 高さを求めます。
                case "Height": // 高さを求めます。
                    {
                        this.tsbHeight.Checked = true;

                        CGlobal.gsTeachMsg = "縦の高さを測定します。ポイント2点を指定してください。";

                        if (CGlobal.giSelPointCnt == 0)
                        {
                            break;
                        }

                        if (CGlobal.giSelPointCnt != 2)
                        {
                            MessageBox.Show("測定するポイントは2点のみの選択にしてください。", "指定ポイント数エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            ClearGridSel();
                            break;
                        }

                        // Only the vertical difference is used, converted at angle 90, with
                        // Math.Abs making the order of the points irrelevant.
                        dx = Math.Abs(CalibDpi(CGlobal.giSelPointDataY[0] - CGlobal.giSelPointDataY[1], CGlobal.gdCalibrationXData[CGlobal.giCalData], CGlobal.gdCalibrationYData[CGlobal.giCalData], 90) / CGlobal.gdZoom);

                        str = CGlobal.giPointNo[1].ToString() + "," + CGlobal.giPointNo[0].ToString();
                        SetMeasData("高さ", str, dx.ToString(CGlobal.gsDigit), CGlobal.gsCalibrationMeasurement[CGlobal.giCalData]);
                        // The dimension is drawn at the X halfway between the points, using
                        // integer division. For (10,20) and (30,80), the middle X is 20: ticks run
                        // (10,20)–(20,20) and (20,80)–(30,80), and the arrowed line runs
                        // (20,20)–(20,80).
                        SetLine(CGlobal.giSelPointDataX[0], CGlobal.giSelPointDataY[0], CGlobal.giSelPointDataX[0] + (CGlobal.giSelPointDataX[1] - CGlobal.giSelPointDataX[0]) / 2, CGlobal.giSelPointDataY[0]);
                        SetLine(CGlobal.giSelPointDataX[0] + (CGlobal.giSelPointDataX[1] - CGlobal.giSelPointDataX[0]) / 2, CGlobal.giSelPointDataY[1], CGlobal.giSelPointDataX[1], CGlobal.giSelPointDataY[1]);
                        SetLine(CGlobal.giSelPointDataX[0] + (CGlobal.giSelPointDataX[1] - CGlobal.giSelPointDataX[0]) / 2, CGlobal.giSelPointDataY[0], CGlobal.giSelPointDataX[0] + (CGlobal.giSelPointDataX[1] - CGlobal.giSelPointDataX[0]) / 2, CGlobal.giSelPointDataY[1], bounding: true, arrow: true);
                        // The selection can be cleared before the label is set, because dx and
                        // every point value needed have already been used.
                        ClearGridSel();
                        SetWriteText(dx.ToString(CGlobal.gsDigit), CGlobal.gsCalibrationMeasurement[CGlobal.giCalData]);
                        // The height label is written at 90 degrees, matching the vertical
                        // dimension line.
                        this.tscTextAngle.Text = "90";
                        if (CGlobal.gbMeasurementText == true)
                        {
                            ChgMode("Text");
                        }

                        break;
                    }
                // 幅を求めます。
                case "Width": // 幅を求めます。
                    {
                        this.tsbWidth.Checked = true;

                        CGlobal.gsTeachMsg = "横の幅を測定します。ポイント2点を指定してください。";

                        if (CGlobal.giSelPointCnt == 0)
                        {
                            break;
                        }

                        if (CGlobal.giSelPointCnt != 2)
                        {
                            MessageBox.Show("測定するポイントは2点のみの選択にしてください。", "指定ポイント数エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            ClearGridSel();
                            break;
                        }

                        // Only the horizontal difference is used, converted at angle 0 and made
                        // positive.
                        dx = Math.Abs(CalibDpi(CGlobal.giSelPointDataX[0] - CGlobal.giSelPointDataX[1], CGlobal.gdCalibrationXData[CGlobal.giCalData], CGlobal.gdCalibrationYData[CGlobal.giCalData], 0) / CGlobal.gdZoom);

                        str = CGlobal.giPointNo[1].ToString() + "," + CGlobal.giPointNo[0].ToString();
                        SetMeasData("幅", str, dx.ToString(CGlobal.gsDigit), CGlobal.gsCalibrationMeasurement[CGlobal.giCalData]);
                        // This mirrors Height along the other axis. For (10,20) and (50,60), the
                        // middle Y is 40: ticks run (10,20)–(10,40) and (50,40)–(50,60), and the
                        // arrowed line runs (10,40)–(50,40).
                        SetLine(CGlobal.giSelPointDataX[0], CGlobal.giSelPointDataY[0], CGlobal.giSelPointDataX[0], CGlobal.giSelPointDataY[0] + (CGlobal.giSelPointDataY[1] - CGlobal.giSelPointDataY[0]) / 2);
                        SetLine(CGlobal.giSelPointDataX[1], CGlobal.giSelPointDataY[0] + (CGlobal.giSelPointDataY[1] - CGlobal.giSelPointDataY[0]) / 2, CGlobal.giSelPointDataX[1], CGlobal.giSelPointDataY[1]);
                        SetLine(CGlobal.giSelPointDataX[0], CGlobal.giSelPointDataY[0] + (CGlobal.giSelPointDataY[1] - CGlobal.giSelPointDataY[0]) / 2, CGlobal.giSelPointDataX[1], CGlobal.giSelPointDataY[0] + (CGlobal.giSelPointDataY[1] - CGlobal.giSelPointDataY[0]) / 2, bounding: true, arrow: true);
                        ClearGridSel();
                        SetWriteText(dx.ToString(CGlobal.gsDigit), CGlobal.gsCalibrationMeasurement[CGlobal.giCalData]);
                        this.tscTextAngle.Text = "0";
                        if (CGlobal.gbMeasurementText == true)
                        {
                            ChgMode("Text");
                        }
                        break;
                    }
                // 角度を求めます。
                case "Angle": // 角度を求めます。
                    {
                        this.tsbAngle.Checked = true;

                        CGlobal.gsTeachMsg = "2本の線の角度を測定します。ポイント4点を指定してください。";

                        if (CGlobal.giSelPointCnt == 0)
                        {
                            break;
                        }

                        if (CGlobal.giSelPointCnt != 4)
                        {
                            MessageBox.Show("測定するポイントは4点のみの選択にしてください。", "指定ポイント数エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            ClearGridSel();
                            break;
                        }

                        // Each line's direction runs from its first point to its second, with the
                        // Y difference reversed so that up is positive. Atan2 gives a value in
                        // (−180, 180] degrees after conversion.
                        double dAngle1 = Math.Atan2(CGlobal.giSelPointDataY[0] - CGlobal.giSelPointDataY[1], CGlobal.giSelPointDataX[1] - CGlobal.giSelPointDataX[0]) * 180 / Math.PI;
                        double dAngle2 = Math.Atan2(CGlobal.giSelPointDataY[2] - CGlobal.giSelPointDataY[3], CGlobal.giSelPointDataX[3] - CGlobal.giSelPointDataX[2]) * 180 / Math.PI;

                        // The raw difference lies in [0, 360), and values above 180 are folded
                        // back below.
                        dx = Math.Abs(dAngle1 - dAngle2);
                        if (dx > 180)
                        {
                            // Example: 170° and −170° give 340, which folds to 360 − 340 = 20.
                            // Click order sets each line's direction, so the same two lines can
                            // give θ or 180 − θ.
                            dx = 360 - dx;
                        }

                        str = CGlobal.giPointNo[3].ToString() + "," + CGlobal.giPointNo[2].ToString() + "," + CGlobal.giPointNo[1].ToString() + "," + CGlobal.giPointNo[0].ToString();
                        // Angles are recorded in the fixed unit "deg." rather than in the
                        // calibration unit.
                        SetMeasData("角度", str, dx.ToString(CGlobal.gsDigit), "deg.");
                        SetLine(CGlobal.giSelPointDataX[0], CGlobal.giSelPointDataY[0], CGlobal.giSelPointDataX[1], CGlobal.giSelPointDataY[1]);
                        SetLine(CGlobal.giSelPointDataX[2], CGlobal.giSelPointDataY[2], CGlobal.giSelPointDataX[3], CGlobal.giSelPointDataY[3]);
                        ClearGridSel();
                        SetWriteText(dx.ToString(CGlobal.gsDigit), "deg.");
                        this.tscTextAngle.Text = "0";
                        if (CGlobal.gbMeasurementText == true)
                        {
                            ChgMode("Text");
                        }

                        break;
                    }
                // 面積を求める
                case "Area":
                    {
                        this.tsbArea.Checked = true;

                        CGlobal.gsTeachMsg = "線で囲った範囲の面積を測定します。測定するエリアをポイントで指定してください。右クリックで決定です。";


                        if (CGlobal.giSelPointCnt == 0)
                        {
                            break;
                        }

                        if (CGlobal.giSelPointCnt < 3)
                        {
                            MessageBox.Show("測定するポイントは3点以上選択してください。", "指定ポイント数エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            ClearGridSel();
                            break;
                        }

                        {
                            str = string.Empty;
                            int countX = 0;
                            // One slot per selected point; a vertex count of at least 3 was
                            // checked above.
                            double[] dataX = new double[CGlobal.giSelPointCnt];
                            double[] dataY = new double[CGlobal.giSelPointCnt];
                            // The closing edge from the last point back to the first is drawn
                            // before the loop draws the other edges.
                            SetLine(CGlobal.giSelPointDataX[0], CGlobal.giSelPointDataY[0], CGlobal.giSelPointDataX[CGlobal.giSelPointCnt - 1], CGlobal.giSelPointDataY[CGlobal.giSelPointCnt - 1]);
                            for (i = CGlobal.giSelPointCnt - 1; i >= 0; i -= 1)
                            {
                                // Vertices are stored last-to-first in dataX/dataY, each converted
                                // per axis with CalibDpi (0 for X, 90 for Y) and divided by gdZoom.
                                dataX[countX] = CalibDpi(CGlobal.giSelPointDataX[i], CGlobal.gdCalibrationXData[CGlobal.giCalData], CGlobal.gdCalibrationYData[CGlobal.giCalData], 0) / CGlobal.gdZoom;
                                dataY[countX] = CalibDpi(CGlobal.giSelPointDataY[i], CGlobal.gdCalibrationXData[CGlobal.giCalData], CGlobal.gdCalibrationYData[CGlobal.giCalData], 90) / CGlobal.gdZoom;
                                countX++;
                                // Every other edge joins point i to point i+1. The last point has
                                // no next point, so it only adds its vertex.
                                if (i != CGlobal.giSelPointCnt - 1)
                                {
                                    SetLine(CGlobal.giSelPointDataX[i], CGlobal.giSelPointDataY[i], CGlobal.giSelPointDataX[i + 1], CGlobal.giSelPointDataY[i + 1]);
                                }
                                str = str + CGlobal.giPointNo[i].ToString() + ",";
                            }
                            str = str.Substring(0, str.Length - 1);

                            // AreaCalc receives the calibrated vertex coordinates, which already
                            // include the gdZoom division.
                            dArea = AreaCalc(CGlobal.giSelPointCnt, dataX, dataY);
                            // The area unit is the calibration unit with a superscript two
                            // appended.
                            SetMeasData("面積", str, dArea.ToString(CGlobal.gsDigit), CGlobal.gsCalibrationMeasurement[CGlobal.giCalData] + "²");
                            ClearGridSel();
                            SetWriteText(dArea.ToString(CGlobal.gsDigit), CGlobal.gsCalibrationMeasurement[CGlobal.giCalData] + "²");
                            this.tscTextAngle.Text = "0";
                            if (CGlobal.gbMeasurementText == true)
                            {
                                ChgMode("Text");
                            }
                        }

                        break;
                    }
                // 校正を実施します。
                case "Calib": // 校正を実施します。
                    {
                        // Confirmation comes first. Only a Yes answer goes on to arm calibration
                        // mode.
                        if (MessageBox.Show("校正データを変更するとこれまで測定したデータは消去されます。\nよろしいですか？", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                        {
                            // .Tag にオリジナルのインデックスがあるので、それに選択されたデータをもどす
                            tscCalib.SelectedItem = tscCalib.Tag;
                            // Tag holds the previously selected calibration entry, which is put
                            // back when the user declines, and the mode goes back to Move. This
                            // return skips the status text and sub-image refresh at the end.
                            CGlobal.gsMode = "Move";
                            this.tsbMove.Checked = true;
                            return;
                        }

                        this.tsbCalib.Checked = true;

                        CGlobal.gsTeachMsg = "測定のキャリブレーションを行います。基準長さのポイント2点を指定してください。";

                        break;
                    }
                // The two tilt-correction modes only arm themselves here, each with its own button
                // and instruction.
                case "Correction":
                    {
                        this.tsbCorrection.Checked = true;

                        CGlobal.gsTeachMsg = "傾き補正（水平）をします。基準線となるポイント2点を指定してください。";

                        break;
                    }
                case "CorrectionV":
                    {
                        this.tsbCorrectionV.Checked = true;

                        CGlobal.gsTeachMsg = "傾き補正（垂直）をします。基準線となるポイント2点を指定してください。";

                        break;
                    }
                // 画像を回転する
                case "Rotation": // 画像を回転する
                    {
                        // The Rotation button is checked before the confirmation, and every exit
                        // path below unchecks it and checks Move.
                        this.tsbRotation.Checked = true;

                        CGlobal.gsTeachMsg = "画像を回転します。";

                        if (MessageBox.Show("画像を回転するとこれまで測定したデータは消去されます。\nよろしいですか？", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                        {
                            CGlobal.gsMode = "Move";
                            this.tsbRotation.Checked = false;
                            this.tsbMove.Checked = true;
                        }
                        else
                        {
                            var frmInput = new frmInputValue();
                            frmInput.MessageLabel("角度入力", "回転させる角度を入力してください。");
                            frmInput.ShowDialog();
                            // An empty entry skips the rotation; the dialog is disposed and the
                            // mode returns to Move.
                            if (frmInput.gsValue != "")
                            {
                                try
                                {
                                    dx = Convert.ToDouble(frmInput.gsValue);
                                }
                                catch (Exception)
                                {
                                    MessageBox.Show("入力した数値が異常です。\r\n入力できるのは、数値のみです。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    frmInput.Dispose();
                                    // A non-numeric angle shows an error and returns with the
                                    // dialog disposed and the mode back to Move.
                                    CGlobal.gsMode = "Move";
                                    this.tsbRotation.Checked = false;
                                    this.tsbMove.Checked = true;
                                    return;
                                }
                                frmInput.Dispose();

                                // ビットマップ・表示画像をオリジナルから読み込ませる
                                ReplaceBitmap(ref CGlobal.bmScrImg, (Bitmap)CGlobal.bmScrOrgImg.Clone());

                                // 再描画
                                var bmp = new Bitmap(CGlobal.bmScrImg.Width, CGlobal.bmScrImg.Height);
                                CGlobal.gImg = Graphics.FromImage(bmp);
                                CGlobal.gImg.DrawImage(CGlobal.bmScrImg, 0, 0);
                                CGlobal.gImg.Dispose();

                                // 実行中メッセージを表示
                                frmMessage frmMsg = new frmMessage();
                                // The progress message is centred over picImage using
                                // form-relative offsets.
                                frmMsg.Left = this.Left + picImage.Left + picImage.Width / 2 - frmMsg.Width / 2;
                                frmMsg.Top = this.Top + picImage.Top + picImage.Height / 2 - frmMsg.Height / 2;
                                frmMsg.TopMost = true;
                                frmMsg.MsgBoard("【画像処理中】");
                                frmMsg.Show();
                                // The form is disabled while processing runs, and DoEvents lets
                                // the message window paint before the blocking work starts.
                                this.Enabled = false;

                                // 表示を更新する
                                Application.DoEvents();

                                // bm keeps the bitmap that CGlobal.bmScrImg pointed to before the
                                // call and is disposed once Rotation returns.
                                var bm = CGlobal.bmScrImg;

                                // The centre of rotation is half the image width and height,
                                // truncated to whole pixels.
                                ImageProcessor.CImgProc.Rotation(bmp, ref CGlobal.bmScrImg, dx, (int)(CGlobal.bmScrImg.Width / 2.0), (int)(CGlobal.bmScrImg.Height / 2.0));
                                bm.Dispose();

                                // 再描画
                                ReDrawImg(CGlobal.giScrXPos, CGlobal.giScrYPos, CGlobal.giScrWid, CGlobal.giScrHgt);
                                ReDrawSubImg();

                                // 回転させた画像をオリジナル画像として登録する
                                ReplaceBitmap(ref CGlobal.bmScrOrgImg, (Bitmap)CGlobal.bmScrImg.Clone());

                                // 点データの回転もおこなう
                                ViewPointImg();

                                // グリッドデータを初期化
                                ClearCellData();

                                // フォームを使用可能にする
                                this.Enabled = true;
                                this.Focus();
                                frmMsg.Close();
                                frmMsg.Dispose();

                            }
                            else frmInput.Dispose();
                            // After a rotation, or after an empty entry, the mode always returns
                            // to Move.
                            CGlobal.gsMode = "Move";
                            this.tsbRotation.Checked = false;
                            this.tsbMove.Checked = true;
                        }

                        break;
                    }
                // 移動する
                case "Move": // デフォルト「Move」
                    {
                        // Move is also where the image-not-loaded check and the fallback for
                        // unknown names end up.
                        this.tsbMove.Checked = true;

                        CGlobal.gsTeachMsg = "画像を移動します。画像上でマウスドラッグをしてください。";

                        break;
                    }
                // 基準点を指定する
                case "RefPoint": // 基準点を指定する
                    {
                        this.tsbRefPoint.Checked = true;

                        CGlobal.gsTeachMsg = "座標の基準点を指定します。ポイント1点を指定してください。";

                        if (CGlobal.giSelPointCnt == 0)
                        {
                            break;
                        }

                        // More than one selected point is refused. Exactly one point becomes the
                        // reference point that MouseMove measures its X/Y offsets from.
                        if (CGlobal.giSelPointCnt > 1)
                        {
                            MessageBox.Show("基準とするポイントは1点のみの選択にしてください。", "指定ポイント数エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            ClearGridSel();
                            break;
                        }

                        SetPointData("基準点", CGlobal.giSelPointDataX[0], CGlobal.giSelPointDataY[0]);
                        SetRefPoint(CGlobal.giSelPointDataX[0], CGlobal.giSelPointDataY[0]);
                        ClearGridSel();

                        // Setting the reference point is a one-shot action: afterwards the mode
                        // switches straight back to Move.
                        CGlobal.gsMode = "Move";
                        this.tsbRefPoint.Checked = false;
                        this.tsbMove.Checked = true;

                        break;
                    }
                default:
                    {
                        // An unrecognised mode name is stored as Move, so gsMode always holds one
                        // of the handled names after this switch.
                        CGlobal.gsMode = "Move";
                        this.tsbMove.Checked = true;
                        CGlobal.gsTeachMsg = "画像を移動します。画像上でマウスドラッグをしてください。";
                        break;
                    }
            } // End Select

            // This runs after every case except a declined calibration, which returns early. The
            // mode shown is gsMode after any fallback to Move.
            this.tslMessage.Text = "【" + CGlobal.gsMode + "】" + "　" + CGlobal.gsTeachMsg;

            // Ｍｙ退避用Graphicsオブジェクトにラインの再描画を実行する。
            this.picSubImage.Refresh();
        } // End ChangeModeCore

    }
}
