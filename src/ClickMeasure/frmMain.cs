/*
 * The main measuring window. On load it reads window geometry from an XML settings file next to
 * the executable, loads the calibration settings, sets up the point and measurement grids, and
 * creates double buffers for the main and zoom panels. On close it writes the geometry and
 * settings back and releases the buffers and images. A single dropped image file is loaded, the
 * cell data is cleared, and the image is shown at factor 1.0. While CGlobal.gbImageEnter is set,
 * keys nudge the system cursor and send clicks. Mouse presses on the image go to
 * PicImageMouseDownCore, either directly or through ExecuteEdit. The handlers share state through
 * CGlobal static fields, so FrmMain_Load must run before they use CGlobal.cXml or the buffers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ClickMeasure.Drawing;
using System.Reflection;
using ToolLibrary;
using Clipboard = System.Windows.Forms.Clipboard;
using Cursors = System.Windows.Forms.Cursors;

namespace ClickMeasure
{
    // クリックではかろうくん（クリメジ）
    // 機能説明：メイン画面クラス
    // 　　　　　メインメニューから操作され、下位処理を呼出します

    public partial class frmMain : Form
    {
        private bool bCalibFlag = false;
        private double viewZoom = 1.0;
        private double dragRestX;
        private double dragRestY;

        private int imageRevision;
        private int editDepth;
        private bool restoringHistory;
        private Bitmap snapshotImageSource;
        private Bitmap snapshotOriginalSource;
        private ImageSnapshot snapshotImage;
        private ImageSnapshot snapshotOriginal;
        private int snapshotRevision;
        /// <summary>
        /// The value is 134,217,728 (128 × 1024 × 1024); the 128L suffix makes the product and the
        /// constant long.
        /// </summary>
        private const long HistoryBudget = 128L * 1024 * 1024;
        private Rectangle lastViewport;
        private Image lastThumbnail;
        /// <summary>
        /// Both history lists are readonly, so the list objects are never replaced and only their
        /// contents change.
        /// </summary>
        private readonly List<EditState> undoStates = new List<EditState>();
        private readonly List<EditState> redoStates = new List<EditState>();
        private Point overviewDragAnchor;
        private Point overviewDragOrigin;
        private double overviewDragScaleX;
        private double overviewDragScaleY;

        private NotifyIcon niIcon;
        private ToolStrip tsItemMenu;
        private ToolStripButton tsbPoint;
        private ToolStripButton tsbCircle;
        private ToolStripButton tsbZoom;
        private ToolStripButton tsbCenter;
        private ToolStripButton tsbCorrection;
        private ToolStripButton tsbDiagonal;
        private ToolStripButton tsbHeight;
        private ToolStripButton tsbWidth;
        private ToolStripButton tsbLine;
        private StatusStrip tsStatus;
        private MenuStrip msMainMenu;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem 閉じるXToolStripMenuItem;
        private ToolStripMenuItem ヘルプHToolStripMenuItem;
        private ToolStripMenuItem clickMeasureのバージョン情報AToolStripMenuItem;
        private PictureBox picImage;
        private ToolStripButton tsbMove;
        private SplitContainer scSplitWindow;
        private SplitContainer scRightWindow;
        private PictureBox picZoom;
        private DataGridView dgvPointData;
        private ToolStripMenuItem 画像を開くOToolStripMenuItem;
        private ToolStripMenuItem 画像を保存SToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem cSVファイル書き出しEToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem 入力ToolStripMenuItem;
        private ToolStripMenuItem 点指定PToolStripMenuItem;
        private ToolStripMenuItem 円指定CToolStripMenuItem;
        private ToolStripMenuItem 中心指定DToolStripMenuItem;
        private ToolStripMenuItem 計測ToolStripMenuItem;
        private ToolStripMenuItem 長さ測定LToolStripMenuItem;
        private ToolStripMenuItem 高さ測定HToolStripMenuItem;
        private ToolStripMenuItem 幅測定WToolStripMenuItem;
        private ToolStripMenuItem 角度測定AToolStripMenuItem;
        private ToolStripMenuItem 画像処理ToolStripMenuItem;
        private ToolStripMenuItem 傾き補正CToolStripMenuItem;
        private ToolStripMenuItem 画像移動MToolStripMenuItem;
        private ToolStripMenuItem 校正ToolStripMenuItem;
        private ToolStripMenuItem スケール校正CToolStripMenuItem;
        private ToolStripButton tsbAngle;
        private ToolStripStatusLabel tslMessage;
        private PictureBox picSubImage;
        private SplitContainer scSubImgWnd;
        private ToolStripMenuItem 校正データ選択SToolStripMenuItem;
        private ToolStripMenuItem tsmiCalData1;
        private ToolStripMenuItem tsmiCalData2;
        private ToolStripMenuItem tsmiCalData3;
        private ToolStripMenuItem tsmiCalData4;
        private ToolStripMenuItem tsmiCalData5;
        private ToolStripMenuItem 倍率指定ZToolStripMenuItem;
        private ToolStripButton tsbCorrectionV;
        private ToolStripMenuItem 基準点設定RToolStripMenuItem;
        private ToolStripButton tsbRefPoint;
        private ToolStripButton tsbFullSize;
        private ToolStripMenuItem 原寸に戻すOToolStripMenuItem;
        private ToolStripMenuItem 水平補正HToolStripMenuItem;
        private ToolStripMenuItem 垂直補正VToolStripMenuItem;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private Panel pnlImgBase;
        private Panel pnlZoomBase;
        private ToolStripMenuItem ヘルプHToolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem4;
        private SplitContainer scDataWindow;
        private DataGridView dgvMeasData;
        private PictureBox picViewPoint;
        private ToolStripMenuItem ポイントデータPToolStripMenuItem;
        private ToolStripMenuItem 測定データMToolStripMenuItem;
        private ToolStripMenuItem 連続長さ測定CToolStripMenuItem;
        private ToolStripButton tsbRotation;
        private ToolStripMenuItem 画像回転RToolStripMenuItem;
        private ToolStripMenuItem 編集EToolStripMenuItem;
        private ToolStripMenuItem 設定ToolStripMenuItem;
        private ToolStripMenuItem 画像をクリップボードから読込みCToolStripMenuItem;
        private ToolStripContainer toolStripContainer1;
        private ToolStrip tsFileMenu;
        private ToolStripButton tsbFileOpen;
        private ToolStripButton tsbClipBoarsPaste;
        private ToolStripButton tsbEdit;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton tsbArea;
        private ToolStrip tsItemMenu2;
        private ToolStripButton tsbText;
        private ToolStripTextBox txtText;
        private ToolStripLabel toolStripLabel5;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton tsbCalib;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox tscCalib;
        private ToolStripLabel tsUnitLabel;
        private ToolStripLabel tsUnit;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripLabel tsLabel;
        private ToolStripLabel tsMsgX;
        private ToolStripLabel tsMsgY;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripLabel toolStripLabel2;
        private ToolStripComboBox tscTextAngle;
        private ToolStripMenuItem 文字ToolStripMenuItem;
        private ToolStripMenuItem 面積測定ToolStripMenuItem;
        private ToolStripMenuItem tsmiCalData6;
        private ToolStripButton tsbUndo;
        private ToolStripButton tsbRedo;
        private ToolStripButton tsbZoomMinus;
        private ToolStripButton tsbZoomPlus;
        private ToolStripButton tsbZoom100;
        private ToolStripButton tsbZoomFull;
        private ToolStripLabel tslZoomLabel;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator7;

        public frmMain()
        {
            // InitializeEditingTools runs after InitializeComponent, so the controls created there
            // already exist when it runs.
            InitializeComponent();
            InitializeEditingTools();
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            // Definition of Attribute
            String sVer = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // The title shows the full four-part assembly version, for example "Click Measure
            // Ver.1.0.0.0".
            Text = "Click Measure Ver." + sVer;
            // Setting of Usage of Tool
            ToolStripManager.LoadSettings(this);
            // XMLファイルの設定
            CGlobal.cXml = new CXmlProperty();
            // The settings file sits in the startup folder and takes the executable's name with an
            // .xml extension, so ClickMeasure.exe reads ClickMeasure.xml.
            CGlobal.cXml.FileName = Path.Combine(Application.StartupPath,
                Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".xml");
            // getting information of main display
            int screenWidth = Screen.PrimaryScreen.Bounds.Width;
            int screenHeight = Screen.PrimaryScreen.Bounds.Height;
            int iTop = 0;
            int iLeft = 0;
            int iWidth = 1000;
            int iHeight = 600;
            // Each lookup that fails resets its value to the default, whatever the ref argument
            // may hold after the failed call; missing keys give 0, 0, 1000 and 600.
            if (!CGlobal.cXml.GetProperty("CLICKMEASURE", "SYSTEM", "Forms", "Top", ref iTop)) iTop = 0;
            if (!CGlobal.cXml.GetProperty("CLICKMEASURE", "SYSTEM", "Forms", "Left", ref iLeft)) iLeft = 0;
            if (!CGlobal.cXml.GetProperty("CLICKMEASURE", "SYSTEM", "Forms", "Width", ref iWidth)) iWidth = 1000;
            if (!CGlobal.cXml.GetProperty("CLICKMEASURE", "SYSTEM", "Forms", "Height", ref iHeight)) iHeight = 600;
            // The saved position and size are applied only if the stored top-left corner lies on
            // the primary screen. For example, Left = 2500 on a 1920-wide screen, or any negative
            // coordinate from a monitor left of or above the primary one, keeps the designer's
            // position and size.
            if (iTop >= 0 && iLeft >= 0 && iTop < screenHeight && iLeft < screenWidth)
            {
                this.Top = iTop;
                this.Left = iLeft;
                this.Width = iWidth;
                this.Height = iHeight;
            }
            String strWindowSate = this.WindowState.ToString();
            if (!CGlobal.cXml.GetProperty("CLICKMEASURE", "SYSTEM", "Forms", "WindowState", ref strWindowSate))
                strWindowSate = this.WindowState.ToString();
            // Only "Maximized" is restored; a saved "Minimized" or "Normal" leaves the current
            // window state unchanged.
            if (strWindowSate == "Maximized") WindowState = FormWindowState.Maximized;

            // Setting of Initial Value
            tsbMove.Checked = true;
            // The mode string "----" differs from "Move", which PicImage_MouseDown tests against,
            // even though the Move button is shown checked.
            CGlobal.gsMode = "----";
            CGlobal.gsTeachMsg = "測定する画像を読み込んでください。";
            CGlobal.giRefXPos = 0;
            CGlobal.giRefYPos = 0;
            tsmiCalData1.Checked = true;
            // Calibration index 0 is preset, and SettingDataLoad runs afterwards and may replace
            // it.
            CGlobal.giCalData = 0;

            // Setting of Calibrate Data
            CGlobal.SettingDataLoad();
            // Definition of Calibration Combo box
            tscCalib.Items.Add(tsmiCalData1.Text = CGlobal.gsCalibrationName[0]);
            tscCalib.Items.Add(tsmiCalData2.Text = CGlobal.gsCalibrationName[1]);
            tscCalib.Items.Add(tsmiCalData3.Text = CGlobal.gsCalibrationName[2]);
            tscCalib.Items.Add(tsmiCalData4.Text = CGlobal.gsCalibrationName[3]);
            tscCalib.Items.Add(tsmiCalData5.Text = CGlobal.gsCalibrationName[4]);
            tscCalib.Items.Add("校正なし（pix）");
            // The combo text and unit label use whatever index giCalData holds after
            // SettingDataLoad, and Tag keeps a copy of the text shown at this point.
            tscCalib.Text = CGlobal.gsCalibrationName[CGlobal.giCalData];
            tscCalib.Tag = tscCalib.Text;
            tsUnit.Text = CGlobal.gsCalibrationMeasurement[CGlobal.giCalData];
            picImage.Dock = DockStyle.Fill;
            pnlImgBase.BringToFront();
            pnlImgBase.Dock = DockStyle.Fill;
            // The panel becomes a child of the picture box and fills it. Drawing for the main view
            // goes to this panel through the DoubleImageBuffer created below.
            picImage.Controls.Add(pnlImgBase);

            // Image View Area Setting
            picSubImage.Dock = DockStyle.Fill;

            // Zoom Image View Area Setting
            picZoom.Dock = DockStyle.Fill;
            pnlZoomBase.BringToFront();
            pnlZoomBase.Dock = DockStyle.Fill;
            picZoom.Controls.Add(pnlZoomBase);

            // Point Data Window Setting
            dgvPointData.AllowUserToAddRows = false;
            // Existing columns and rows are cleared first, so the grid ends up with exactly these
            // five columns in this order, whatever the designer defined.
            dgvPointData.Columns.Clear();
            dgvPointData.Rows.Clear();
            dgvPointData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvPointData.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgvPointData.Columns.Add("Point", "ポイント");
            dgvPointData.Columns.Add("Item", "項目");
            dgvPointData.Columns.Add("X", "Ｘ位置");
            dgvPointData.Columns.Add("Y", "Ｙ位置");
            dgvPointData.Columns.Add("Unit", "単位");

            // Measurement Data Window Setting
            dgvMeasData.AllowUserToAddRows = false;
            // The measurement grid is rebuilt the same way with four columns; Point and Unit sit
            // at different positions than in the point grid.
            dgvMeasData.Columns.Clear();
            dgvMeasData.Rows.Clear();
            dgvMeasData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvMeasData.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgvMeasData.Columns.Add("Item", "項目");
            dgvMeasData.Columns.Add("Point", "ポイント");
            dgvMeasData.Columns.Add("Measure", "測定値");
            dgvMeasData.Columns.Add("Unit", "単位");

            // Initial Internal
            if (CGlobal.imgMainDoubleBuffer != null)
                CGlobal.imgMainDoubleBuffer.Dispose();
            if (CGlobal.imgZoomDoubleBuffer != null)
                CGlobal.imgZoomDoubleBuffer.Dispose();
            CGlobal.imgMainDoubleBuffer = new DoubleImageBuffer(pnlImgBase);
            CGlobal.imgZoomDoubleBuffer = new DoubleImageBuffer(pnlZoomBase);
            // Interpolation setting for Image Drawing
            CGlobal.imgMainDoubleBuffer.Graphics.InterpolationMode = CGlobal.gInterpolationMode;
            CGlobal.imgZoomDoubleBuffer.Graphics.InterpolationMode = CGlobal.gInterpolationMode;
            // Hide the point cursor
            picViewPoint.Visible = false;
            // Anti Flicker
            SetStyle(ControlStyles.Opaque, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // To appear central window
            this.scSplitWindow.Visible = true;
            // UpdateImageControls is the last step, after the grids, buffers and calibration
            // controls have been set up.
            UpdateImageControls();
        }
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Each failed property write shows its own error box, so up to five boxes can appear.
            // Closing goes ahead anyway, because e.Cancel is never set.
            ToolStripManager.SaveSettings(this);
            if (!CGlobal.cXml.SetProperty("CLICKMEASURE", "SYSTEM", "Forms", "Top", this.Top))
                MessageBox.Show("設定データの書き込みに失敗しました。", "データ書き込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (!CGlobal.cXml.SetProperty("CLICKMEASURE", "SYSTEM", "Forms", "Left", this.Left))
                MessageBox.Show("設定データの書き込みに失敗しました。", "データ書き込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (!CGlobal.cXml.SetProperty("CLICKMEASURE", "SYSTEM", "Forms", "Width", this.Width))
                MessageBox.Show("設定データの書き込みに失敗しました。", "データ書き込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (!CGlobal.cXml.SetProperty("CLICKMEASURE", "SYSTEM", "Forms", "Height", this.Height))
                MessageBox.Show("設定データの書き込みに失敗しました。", "データ書き込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (!CGlobal.cXml.SetProperty("CLICKMEASURE", "SYSTEM", "Forms", "WindowState", this.WindowState.ToString()))
                MessageBox.Show("設定データの書き込みに失敗しました。", "データ書き込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

            // Calibration settings are saved before the buffers, images and history are released,
            // and these buffers are the ones created in FrmMain_Load.
            CGlobal.SettingDataSave();
            CGlobal.imgMainDoubleBuffer.Dispose();
            CGlobal.imgZoomDoubleBuffer.Dispose();
            ReleaseImages();
            ResetHistory();
        }

        private void frmMain_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted; any other data shows the no-drop cursor and never
            // reaches frmMain_DragDrop.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.All;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void frmMain_DragDrop(object sender, DragEventArgs e)
        {
            // The call passes autoConvert false, so only data stored directly as FileDrop is
            // returned.
            string[] strFileName = (string[])e.Data.GetData(DataFormats.FileDrop, false);

            // An empty or missing file list returns silently without a message.
            if (strFileName == null || strFileName.Length == 0)
            {
                return;
            }
            //ファイルが１つかどうかチェック
            if (strFileName.Length > 1)
            {
                MessageBox.Show("画像のドロップは、1枚のみです。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Open and Display of Image File
            if (!ImageLoad(strFileName[0]))
            {
                MessageBox.Show("画像ファイルの読み込みでエラーが発生しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // ClearCellData runs only after a successful load, so a failed load leaves the
            // previous points and measurements in place.
            ClearCellData();
            // The new image is shown with the argument 1.0, and a display failure is reported but
            // not undone.
            if (!ImageView(1.0))
            {
                MessageBox.Show("画像ファイルの表示でエラーが発生しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys are captured only while CGlobal.gbImageEnter is set; otherwise they pass
            // through to the focused control unchanged.
            if (CGlobal.gbImageEnter)
            {
                // Cursor.Position is in screen coordinates, so each arrow key moves the pointer
                // one screen pixel, for example (400, 300) to (400, 299) for Up.
                int x = Cursor.Position.X;
                int y = Cursor.Position.Y;
                switch (e.KeyData)
                {
                    case Keys.Up:
                        Cursor.Position = new Point(x, y - 1);
                        break;
                    case Keys.Down:
                        Cursor.Position = new Point(x, y + 1);
                        break;
                    case Keys.Left:
                        Cursor.Position = new Point(x - 1, y);
                        break;
                    case Keys.Right:
                        Cursor.Position = new Point(x + 1, y);
                        break;
                    case Keys.Enter:
                        // Left Button Mouse Click
                        CGlobal.mouse_event(CGlobal.MOUSEEVENTF_LEFTDOWN, 0, 0, 0, 0);
                        CGlobal.mouse_event(CGlobal.MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);
                        break;
                    case Keys.Escape:
                        // Focus to the Image
                        picImage.Focus();
                        CGlobal.gbMeasFlag = false;
                        CGlobal.gbAuxFlag = false;
                        CGlobal.giPointCount = 0;
                        break;
                    default:
                        break;
                }
                // Handled is set for every key, including the default branch, so no key reaches
                // other controls while this mode is active.
                e.Handled = true;
            }
        }

        private void frmMain_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (CGlobal.gbImageEnter)
            {
                // Characters are suppressed as well, so typing while the pointer is on the image
                // does not reach text fields such as txtText.
                e.Handled = true;
            }
        }

        private void PicImage_MouseDown(object sender, MouseEventArgs e)
        {
            // Nothing happens before an image has been loaded.
            if (!CGlobal.gbImageLoadFlag) return;

            // The position update runs before the limit check, so it also happens on a press that
            // is rejected.
            UpdateImagePosition(e.X, e.Y);

            if (CGlobal.gsMode != "Move" && e.Button == MouseButtons.Left)
            {
                // The 8191 limit applies only to left-button presses outside Move mode. It checks
                // both the global point counter and the grid row count, so either reaching 8191
                // blocks new points.
                if (CGlobal.giPointCount >= 8191 || dgvPointData.RowCount >= 8191)
                {
                    MessageBox.Show("登録できるポイント数の上限に達しました。");
                    return;
                }
            }

            // Move mode and any middle-button press call the core handler directly and skip the
            // ExecuteEdit wrapper. Other presses, including right-button ones outside Move mode,
            // go through ExecuteEdit.
            if (CGlobal.gsMode == "Move" || e.Button == MouseButtons.Middle)
            {
                PicImageMouseDownCore(sender, e);
                return;
            }

            // The lambda captures sender and e, so ExecuteEdit runs PicImageMouseDownCore with the
            // original event arguments.
            ExecuteEdit(() => PicImageMouseDownCore(sender, e));
        }
    }
}
