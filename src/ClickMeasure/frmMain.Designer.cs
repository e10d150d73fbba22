namespace ClickMeasure
{
    partial class frmMain
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.niIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.tsItemMenu = new System.Windows.Forms.ToolStrip();
            this.tsbPoint = new System.Windows.Forms.ToolStripButton();
            this.tsbCircle = new System.Windows.Forms.ToolStripButton();
            this.tsbCenter = new System.Windows.Forms.ToolStripButton();
            this.tsbLine = new System.Windows.Forms.ToolStripButton();
            this.tsbDiagonal = new System.Windows.Forms.ToolStripButton();
            this.tsbHeight = new System.Windows.Forms.ToolStripButton();
            this.tsbWidth = new System.Windows.Forms.ToolStripButton();
            this.tsbAngle = new System.Windows.Forms.ToolStripButton();
            this.tsbArea = new System.Windows.Forms.ToolStripButton();
            this.tsbRefPoint = new System.Windows.Forms.ToolStripButton();
            this.tsbMove = new System.Windows.Forms.ToolStripButton();
            this.tsbCorrection = new System.Windows.Forms.ToolStripButton();
            this.tsbCorrectionV = new System.Windows.Forms.ToolStripButton();
            this.tsbRotation = new System.Windows.Forms.ToolStripButton();
            this.tsbFullSize = new System.Windows.Forms.ToolStripButton();
            this.tsbZoom = new System.Windows.Forms.ToolStripButton();
            this.tsbZoomMinus = new System.Windows.Forms.ToolStripButton();
            this.tsbZoom100 = new System.Windows.Forms.ToolStripButton();
            this.tsbZoomPlus = new System.Windows.Forms.ToolStripButton();
            this.tsbZoomFull = new System.Windows.Forms.ToolStripButton();
            this.tslZoomLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbUndo = new System.Windows.Forms.ToolStripButton();
            this.tsbRedo = new System.Windows.Forms.ToolStripButton();
            this.tsStatus = new System.Windows.Forms.StatusStrip();
            this.tslMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.msMainMenu = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.画像を開くOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.画像をクリップボードから読込みCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.画像を保存SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.cSVファイル書き出しEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ポイントデータPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.測定データMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.閉じるXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.編集EToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.入力ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.点指定PToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.円指定CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.中心指定DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.文字ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.計測ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.連続長さ測定CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.長さ測定LToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.高さ測定HToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.幅測定WToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.角度測定AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.面積測定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.校正ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.基準点設定RToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.スケール校正CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.校正データ選択SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCalData1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCalData2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCalData3 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCalData4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCalData5 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCalData6 = new System.Windows.Forms.ToolStripMenuItem();
            this.画像処理ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.傾き補正CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.水平補正HToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.垂直補正VToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.画像回転RToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.倍率指定ZToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.原寸に戻すOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.画像移動MToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ヘルプHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ヘルプHToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.clickMeasureのバージョン情報AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scSplitWindow = new System.Windows.Forms.SplitContainer();
            this.pnlImgBase = new System.Windows.Forms.Panel();
            this.picImage = new System.Windows.Forms.PictureBox();
            this.scRightWindow = new System.Windows.Forms.SplitContainer();
            this.scSubImgWnd = new System.Windows.Forms.SplitContainer();
            this.pnlZoomBase = new System.Windows.Forms.Panel();
            this.picZoom = new System.Windows.Forms.PictureBox();
            this.picViewPoint = new System.Windows.Forms.PictureBox();
            this.picSubImage = new System.Windows.Forms.PictureBox();
            this.scDataWindow = new System.Windows.Forms.SplitContainer();
            this.dgvPointData = new System.Windows.Forms.DataGridView();
            this.dgvMeasData = new System.Windows.Forms.DataGridView();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.tsFileMenu = new System.Windows.Forms.ToolStrip();
            this.tsbFileOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbClipBoarsPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbEdit = new System.Windows.Forms.ToolStripButton();
            this.tsItemMenu2 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
            this.txtText = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tscTextAngle = new System.Windows.Forms.ToolStripComboBox();
            this.tsbText = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tscCalib = new System.Windows.Forms.ToolStripComboBox();
            this.tsUnitLabel = new System.Windows.Forms.ToolStripLabel();
            this.tsUnit = new System.Windows.Forms.ToolStripLabel();
            this.tsbCalib = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.tsLabel = new System.Windows.Forms.ToolStripLabel();
            this.tsMsgX = new System.Windows.Forms.ToolStripLabel();
            this.tsMsgY = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsItemMenu.SuspendLayout();
            this.tsStatus.SuspendLayout();
            this.msMainMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scSplitWindow)).BeginInit();
            this.scSplitWindow.Panel1.SuspendLayout();
            this.scSplitWindow.Panel2.SuspendLayout();
            this.scSplitWindow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scRightWindow)).BeginInit();
            this.scRightWindow.Panel1.SuspendLayout();
            this.scRightWindow.Panel2.SuspendLayout();
            this.scRightWindow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scSubImgWnd)).BeginInit();
            this.scSubImgWnd.Panel1.SuspendLayout();
            this.scSubImgWnd.Panel2.SuspendLayout();
            this.scSubImgWnd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picZoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picViewPoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSubImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scDataWindow)).BeginInit();
            this.scDataWindow.Panel1.SuspendLayout();
            this.scDataWindow.Panel2.SuspendLayout();
            this.scDataWindow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPointData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMeasData)).BeginInit();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.LeftToolStripPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.tsFileMenu.SuspendLayout();
            this.tsItemMenu2.SuspendLayout();
            this.SuspendLayout();
            // 
            // niIcon
            // 
            this.niIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("niIcon.Icon")));
            this.niIcon.Text = "notifyIcon1";
            this.niIcon.Visible = true;
            // 
            // tsItemMenu
            // 
            this.tsItemMenu.Dock = System.Windows.Forms.DockStyle.None;
            this.tsItemMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbPoint,
            this.tsbCircle,
            this.tsbCenter,
            this.tsbLine,
            this.tsbDiagonal,
            this.tsbHeight,
            this.tsbWidth,
            this.tsbAngle,
            this.tsbArea,
            this.toolStripSeparator4,
            this.tsbRefPoint,
            this.tsbMove,
            this.toolStripSeparator3,
            this.tsbCorrection,
            this.tsbCorrectionV,
            this.tsbRotation,
            this.tsbFullSize,
            this.toolStripSeparator2,
            this.tsbZoom,
            this.tsbZoomMinus,
            this.tsbZoom100,
            this.tsbZoomPlus,
            this.tsbZoomFull,
            this.tslZoomLabel,
            this.toolStripSeparator1,
            this.tsbUndo,
            this.toolStripSeparator5,
            this.tsbRedo,
            this.toolStripSeparator7});
            this.tsItemMenu.Location = new System.Drawing.Point(3, 63);
            this.tsItemMenu.Name = "tsItemMenu";
            this.tsItemMenu.Size = new System.Drawing.Size(906, 39);
            this.tsItemMenu.TabIndex = 0;
            this.tsItemMenu.Text = "toolStrip1";
            // 
            // tsbPoint
            // 
            this.tsbPoint.CheckOnClick = true;
            this.tsbPoint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPoint.Image = ((System.Drawing.Image)(resources.GetObject("tsbPoint.Image")));
            this.tsbPoint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPoint.Name = "tsbPoint";
            this.tsbPoint.Size = new System.Drawing.Size(36, 36);
            this.tsbPoint.Tag = "Point";
            this.tsbPoint.Text = "toolStripButton1";
            this.tsbPoint.ToolTipText = "点入力";
            this.tsbPoint.Click += new System.EventHandler(this.ModeButton_Click);
            // 
            // tsbCircle
            // 
            this.tsbCircle.CheckOnClick = true;
            this.tsbCircle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCircle.Image = ((System.Drawing.Image)(resources.GetObject("tsbCircle.Image")));
            this.tsbCircle.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbCircle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCircle.Name = "tsbCircle";
            this.tsbCircle.Size = new System.Drawing.Size(36, 36);
            this.tsbCircle.Tag = "Circle";
            this.tsbCircle.Text = "toolStripButton2";
            this.tsbCircle.ToolTipText = "円中心入力";
            this.tsbCircle.Click += new System.EventHandler(this.ModeButton_Click);
            // 
            // tsbCenter
            // 
            this.tsbCenter.CheckOnClick = true;
            this.tsbCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCenter.Image = ((System.Drawing.Image)(resources.GetObject("tsbCenter.Image")));
            this.tsbCenter.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbCenter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCenter.Name = "tsbCenter";
            this.tsbCenter.Size = new System.Drawing.Size(36, 36);
            this.tsbCenter.Tag = "Center";
            this.tsbCenter.Text = "toolStripButton4";
            this.tsbCenter.ToolTipText = "中心点入力";
            this.tsbCenter.Click += new System.EventHandler(this.ModeButton_Click);
            // 
            // tsbLine
            // 
            this.tsbLine.CheckOnClick = true;
            this.tsbLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLine.Image = ((System.Drawing.Image)(resources.GetObject("tsbLine.Image")));
            this.tsbLine.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLine.Name = "tsbLine";
            this.tsbLine.Size = new System.Drawing.Size(36, 36);
            this.tsbLine.Tag = "Line";
            this.tsbLine.Text = "toolStripButton9";
            this.tsbLine.ToolTipText = "連続長さ測定";
            this.tsbLine.Click += new System.EventHandler(this.ModeButton_Click);
            // 
            // tsbDiagonal
            // 
            this.tsbDiagonal.CheckOnClick = true;
            this.tsbDiagonal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDiagonal.Image = ((System.Drawing.Image)(resources.GetObject("tsbDiagonal.Image")));
            this.tsbDiagonal.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbDiagonal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDiagonal.Name = "tsbDiagonal";
            this.tsbDiagonal.Size = new System.Drawing.Size(36, 36);
            this.tsbDiagonal.Tag = "Diagonal";
            this.tsbDiagonal.Text = "toolStripButton6";
            this.tsbDiagonal.ToolTipText = "長さ測定";
            this.tsbDiagonal.Click += new System.EventHandler(this.ModeButton_Click);
            // 
            // tsbHeight
            // 
            this.tsbHeight.CheckOnClick = true;
            this.tsbHeight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbHeight.Image = ((System.Drawing.Image)(resources.GetObject("tsbHeight.Image")));
            this.tsbHeight.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbHeight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHeight.Name = "tsbHeight";
            this.tsbHeight.Size = new System.Drawing.Size(36, 36);
            this.tsbHeight.Tag = "Height";
            this.tsbHeight.Text = "toolStripButton7";
            this.tsbHeight.ToolTipText = "高さ測定";
            this.tsbHeight.Click += new System.EventHandler(this.ModeButton_Click);
            // 
            // tsbWidth
            // 
            this.tsbWidth.CheckOnClick = true;
            this.tsbWidth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbWidth.Image = ((System.Drawing.Image)(resources.GetObject("tsbWidth.Image")));
            this.tsbWidth.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbWidth.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbWidth.Name = "tsbWidth";
            this.tsbWidth.Size = new System.Drawing.Size(36, 36);
            this.tsbWidth.Tag = "Width";
            this.tsbWidth.Text = "toolStripButton8";
            this.tsbWidth.ToolTipText = "幅測定";
            this.tsbWidth.Click += new System.EventHandler(this.ModeButton_Click);
            // 
            // tsbAngle
            // 
            this.tsbAngle.CheckOnClick = true;
            this.tsbAngle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAngle.Image = ((System.Drawing.Image)(resources.GetObject("tsbAngle.Image")));
            this.tsbAngle.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbAngle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAngle.Name = "tsbAngle";
            this.tsbAngle.Size = new System.Drawing.Size(36, 36);
            this.tsbAngle.Tag = "Angle";
            this.tsbAngle.Text = "toolStripButton2";
            this.tsbAngle.ToolTipText = "角度測定";
            this.tsbAngle.Click += new System.EventHandler(this.ModeButton_Click);
            // 
            // tsbArea
            // 
            this.tsbArea.CheckOnClick = true;
            this.tsbArea.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbArea.Image = ((System.Drawing.Image)(resources.GetObject("tsbArea.Image")));
            this.tsbArea.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbArea.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbArea.Name = "tsbArea";
            this.tsbArea.Size = new System.Drawing.Size(36, 36);
            this.tsbArea.Tag = "Area";
            this.tsbArea.Text = "toolStripButton1";
            this.tsbArea.ToolTipText = "面積測定";
            this.tsbArea.Click += new System.EventHandler(this.ModeButton_Click);
            // 
            // tsbRefPoint
            // 
            this.tsbRefPoint.CheckOnClick = true;
            this.tsbRefPoint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRefPoint.Image = ((System.Drawing.Image)(resources.GetObject("tsbRefPoint.Image")));
            this.tsbRefPoint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbRefPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRefPoint.Name = "tsbRefPoint";
            this.tsbRefPoint.Size = new System.Drawing.Size(36, 36);
            this.tsbRefPoint.Tag = "RefPoint";
            this.tsbRefPoint.Text = "toolStripButton1";
            this.tsbRefPoint.ToolTipText = "基準点設定";
            this.tsbRefPoint.Click += new System.EventHandler(this.ModeButton_Click);
            // 
            // tsbMove
            // 
            this.tsbMove.CheckOnClick = true;
            this.tsbMove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbMove.Image = ((System.Drawing.Image)(resources.GetObject("tsbMove.Image")));
            this.tsbMove.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbMove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMove.Name = "tsbMove";
            this.tsbMove.Size = new System.Drawing.Size(36, 36);
            this.tsbMove.Tag = "Move";
            this.tsbMove.Text = "toolStripButton1";
            this.tsbMove.ToolTipText = "画像移動";
            this.tsbMove.Click += new System.EventHandler(this.ModeButton_Click);
            // 
            // tsbCorrection
            // 
            this.tsbCorrection.CheckOnClick = true;
            this.tsbCorrection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCorrection.Image = ((System.Drawing.Image)(resources.GetObject("tsbCorrection.Image")));
            this.tsbCorrection.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbCorrection.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCorrection.Name = "tsbCorrection";
            this.tsbCorrection.Size = new System.Drawing.Size(36, 36);
            this.tsbCorrection.Tag = "Correction";
            this.tsbCorrection.Text = "toolStripButton5";
            this.tsbCorrection.ToolTipText = "水平傾き補正";
            this.tsbCorrection.Click += new System.EventHandler(this.ModeButton_Click);
            // 
            // tsbCorrectionV
            // 
            this.tsbCorrectionV.CheckOnClick = true;
            this.tsbCorrectionV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCorrectionV.Image = ((System.Drawing.Image)(resources.GetObject("tsbCorrectionV.Image")));
            this.tsbCorrectionV.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbCorrectionV.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCorrectionV.Name = "tsbCorrectionV";
            this.tsbCorrectionV.Size = new System.Drawing.Size(36, 36);
            this.tsbCorrectionV.Tag = "CorrectionV";
            this.tsbCorrectionV.Text = "toolStripButton1";
            this.tsbCorrectionV.ToolTipText = "垂直傾き補正";
            this.tsbCorrectionV.Click += new System.EventHandler(this.ModeButton_Click);
            // 
            // tsbRotation
            // 
            this.tsbRotation.CheckOnClick = true;
            this.tsbRotation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRotation.Image = ((System.Drawing.Image)(resources.GetObject("tsbRotation.Image")));
            this.tsbRotation.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbRotation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRotation.Name = "tsbRotation";
            this.tsbRotation.Size = new System.Drawing.Size(36, 36);
            this.tsbRotation.Tag = "Rotation";
            this.tsbRotation.Text = "toolStripButton3";
            this.tsbRotation.ToolTipText = "画像回転";
            this.tsbRotation.Click += new System.EventHandler(this.ModeButton_Click);
            // 
            // tsbFullSize
            // 
            this.tsbFullSize.CheckOnClick = true;
            this.tsbFullSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFullSize.Image = ((System.Drawing.Image)(resources.GetObject("tsbFullSize.Image")));
            this.tsbFullSize.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbFullSize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFullSize.Name = "tsbFullSize";
            this.tsbFullSize.Size = new System.Drawing.Size(36, 36);
            this.tsbFullSize.Tag = "FullSize";
            this.tsbFullSize.Text = "toolStripButton1";
            this.tsbFullSize.ToolTipText = "元のサイズ";
            this.tsbFullSize.Visible = false;
            this.tsbFullSize.Click += new System.EventHandler(this.ModeButton_Click);
            // 
            // tsbZoom
            // 
            this.tsbZoom.CheckOnClick = true;
            this.tsbZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoom.Image = ((System.Drawing.Image)(resources.GetObject("tsbZoom.Image")));
            this.tsbZoom.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoom.Name = "tsbZoom";
            this.tsbZoom.Size = new System.Drawing.Size(36, 36);
            this.tsbZoom.Tag = "Zoom";
            this.tsbZoom.Text = "toolStripButton3";
            this.tsbZoom.ToolTipText = "倍率指定";
            this.tsbZoom.Click += new System.EventHandler(this.ModeButton_Click);
            // 
            // tsbZoomMinus
            // 
            this.tsbZoomMinus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoomMinus.Image = ((System.Drawing.Image)(resources.GetObject("tsbZoomMinus.Image")));
            this.tsbZoomMinus.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbZoomMinus.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomMinus.Name = "tsbZoomMinus";
            this.tsbZoomMinus.Size = new System.Drawing.Size(36, 36);
            this.tsbZoomMinus.Tag = "ZoomMinus";
            this.tsbZoomMinus.Text = "toolStripButton3";
            this.tsbZoomMinus.ToolTipText = "縮小";
            this.tsbZoomMinus.Click += new System.EventHandler(this.ModeButton_Click);
            // 
            // tsbZoom100
            // 
            this.tsbZoom100.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoom100.Image = ((System.Drawing.Image)(resources.GetObject("tsbZoom100.Image")));
            this.tsbZoom100.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbZoom100.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoom100.Name = "tsbZoom100";
            this.tsbZoom100.Size = new System.Drawing.Size(36, 36);
            this.tsbZoom100.Tag = "Zoom100";
            this.tsbZoom100.Text = "toolStripButton5";
            this.tsbZoom100.ToolTipText = "元のサイズ";
            this.tsbZoom100.Click += new System.EventHandler(this.ModeButton_Click);
            // 
            // tsbZoomPlus
            // 
            this.tsbZoomPlus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoomPlus.Image = ((System.Drawing.Image)(resources.GetObject("tsbZoomPlus.Image")));
            this.tsbZoomPlus.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbZoomPlus.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomPlus.Name = "tsbZoomPlus";
            this.tsbZoomPlus.Size = new System.Drawing.Size(36, 36);
            this.tsbZoomPlus.Tag = "ZoomPlus";
            this.tsbZoomPlus.Text = "toolStripButton4";
            this.tsbZoomPlus.ToolTipText = "拡大";
            this.tsbZoomPlus.Click += new System.EventHandler(this.ModeButton_Click);
            // 
            // tsbZoomFull
            // 
            this.tsbZoomFull.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoomFull.Image = ((System.Drawing.Image)(resources.GetObject("tsbZoomFull.Image")));
            this.tsbZoomFull.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbZoomFull.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomFull.Name = "tsbZoomFull";
            this.tsbZoomFull.Size = new System.Drawing.Size(36, 36);
            this.tsbZoomFull.Tag = "ZoomFull";
            this.tsbZoomFull.Text = "toolStripButton6";
            this.tsbZoomFull.ToolTipText = "全画面表示";
            this.tsbZoomFull.Click += new System.EventHandler(this.ModeButton_Click);
            // 
            // tslZoomLabel
            // 
            this.tslZoomLabel.BackColor = System.Drawing.SystemColors.Control;
            this.tslZoomLabel.Name = "tslZoomLabel";
            this.tslZoomLabel.Size = new System.Drawing.Size(35, 36);
            this.tslZoomLabel.Text = "100%";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // tsbUndo
            // 
            this.tsbUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbUndo.Image = ((System.Drawing.Image)(resources.GetObject("tsbUndo.Image")));
            this.tsbUndo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUndo.Name = "tsbUndo";
            this.tsbUndo.Size = new System.Drawing.Size(36, 36);
            this.tsbUndo.Tag = "Undo";
            this.tsbUndo.Text = "toolStripButton1";
            this.tsbUndo.ToolTipText = "元に戻す";
            this.tsbUndo.Click += new System.EventHandler(this.ModeButton_Click);
            // 
            // tsbRedo
            // 
            this.tsbRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRedo.Image = ((System.Drawing.Image)(resources.GetObject("tsbRedo.Image")));
            this.tsbRedo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRedo.Name = "tsbRedo";
            this.tsbRedo.Size = new System.Drawing.Size(36, 36);
            this.tsbRedo.Tag = "Redo";
            this.tsbRedo.Text = "toolStripButton2";
            this.tsbRedo.ToolTipText = "やり直し";
            this.tsbRedo.Click += new System.EventHandler(this.ModeButton_Click);
            // 
            // tsStatus
            // 
            this.tsStatus.Dock = System.Windows.Forms.DockStyle.None;
            this.tsStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslMessage});
            this.tsStatus.Location = new System.Drawing.Point(0, 0);
            this.tsStatus.Name = "tsStatus";
            this.tsStatus.Size = new System.Drawing.Size(1579, 22);
            this.tsStatus.TabIndex = 1;
            this.tsStatus.Text = "statusStrip1";
            // 
            // tslMessage
            // 
            this.tslMessage.Name = "tslMessage";
            this.tslMessage.Size = new System.Drawing.Size(0, 17);
            // 
            // msMainMenu
            // 
            this.msMainMenu.Dock = System.Windows.Forms.DockStyle.None;
            this.msMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.編集EToolStripMenuItem,
            this.入力ToolStripMenuItem,
            this.計測ToolStripMenuItem,
            this.校正ToolStripMenuItem,
            this.画像処理ToolStripMenuItem,
            this.ヘルプHToolStripMenuItem});
            this.msMainMenu.Location = new System.Drawing.Point(0, 0);
            this.msMainMenu.Name = "msMainMenu";
            this.msMainMenu.Size = new System.Drawing.Size(1579, 24);
            this.msMainMenu.TabIndex = 2;
            this.msMainMenu.Text = "menuStrip1";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.画像を開くOToolStripMenuItem,
            this.画像をクリップボードから読込みCToolStripMenuItem,
            this.画像を保存SToolStripMenuItem,
            this.toolStripMenuItem2,
            this.cSVファイル書き出しEToolStripMenuItem,
            this.toolStripMenuItem3,
            this.閉じるXToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(67, 20);
            this.toolStripMenuItem1.Text = "ファイル(&F)";
            // 
            // 画像を開くOToolStripMenuItem
            // 
            this.画像を開くOToolStripMenuItem.Name = "画像を開くOToolStripMenuItem";
            this.画像を開くOToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.画像を開くOToolStripMenuItem.Text = "画像を開く(&O)";
            this.画像を開くOToolStripMenuItem.Click += new System.EventHandler(this.画像を開くOToolStripMenuItem_Click);
            // 
            // 画像をクリップボードから読込みCToolStripMenuItem
            // 
            this.画像をクリップボードから読込みCToolStripMenuItem.Name = "画像をクリップボードから読込みCToolStripMenuItem";
            this.画像をクリップボードから読込みCToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.画像をクリップボードから読込みCToolStripMenuItem.Text = "画像をクリップボードから読込(&C)";
            this.画像をクリップボードから読込みCToolStripMenuItem.Click += new System.EventHandler(this.画像をクリップボードから読込みCToolStripMenuItem_Click);
            // 
            // 画像を保存SToolStripMenuItem
            // 
            this.画像を保存SToolStripMenuItem.Name = "画像を保存SToolStripMenuItem";
            this.画像を保存SToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.画像を保存SToolStripMenuItem.Text = "画像を保存(&S)";
            this.画像を保存SToolStripMenuItem.Click += new System.EventHandler(this.画像を保存SToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(221, 6);
            // 
            // cSVファイル書き出しEToolStripMenuItem
            // 
            this.cSVファイル書き出しEToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ポイントデータPToolStripMenuItem,
            this.測定データMToolStripMenuItem});
            this.cSVファイル書き出しEToolStripMenuItem.Name = "cSVファイル書き出しEToolStripMenuItem";
            this.cSVファイル書き出しEToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.cSVファイル書き出しEToolStripMenuItem.Text = "CSVファイル書き出し(&E)";
            // 
            // ポイントデータPToolStripMenuItem
            // 
            this.ポイントデータPToolStripMenuItem.Name = "ポイントデータPToolStripMenuItem";
            this.ポイントデータPToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.ポイントデータPToolStripMenuItem.Text = "ポイントデータ(&P)";
            this.ポイントデータPToolStripMenuItem.Click += new System.EventHandler(this.ポイントデータPToolStripMenuItem_Click);
            // 
            // 測定データMToolStripMenuItem
            // 
            this.測定データMToolStripMenuItem.Name = "測定データMToolStripMenuItem";
            this.測定データMToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.測定データMToolStripMenuItem.Text = "測定データ(&M)";
            this.測定データMToolStripMenuItem.Click += new System.EventHandler(this.測定データMToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(221, 6);
            // 
            // 閉じるXToolStripMenuItem
            // 
            this.閉じるXToolStripMenuItem.Name = "閉じるXToolStripMenuItem";
            this.閉じるXToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.閉じるXToolStripMenuItem.Text = "閉じる(&X)";
            this.閉じるXToolStripMenuItem.Click += new System.EventHandler(this.CloseToolStripMenuItem_Click);
            // 
            // 編集EToolStripMenuItem
            // 
            this.編集EToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.設定ToolStripMenuItem});
            this.編集EToolStripMenuItem.Name = "編集EToolStripMenuItem";
            this.編集EToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.編集EToolStripMenuItem.Text = "編集(&E)";
            // 
            // 設定ToolStripMenuItem
            // 
            this.設定ToolStripMenuItem.Name = "設定ToolStripMenuItem";
            this.設定ToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.設定ToolStripMenuItem.Text = "設定(&P)";
            this.設定ToolStripMenuItem.Click += new System.EventHandler(this.設定ToolStripMenuItem_Click);
            // 
            // 入力ToolStripMenuItem
            // 
            this.入力ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.点指定PToolStripMenuItem,
            this.円指定CToolStripMenuItem,
            this.中心指定DToolStripMenuItem,
            this.文字ToolStripMenuItem});
            this.入力ToolStripMenuItem.Name = "入力ToolStripMenuItem";
            this.入力ToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
            this.入力ToolStripMenuItem.Text = "入力(&I)";
            // 
            // 点指定PToolStripMenuItem
            // 
            this.点指定PToolStripMenuItem.Name = "点指定PToolStripMenuItem";
            this.点指定PToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.点指定PToolStripMenuItem.Tag = "Point";
            this.点指定PToolStripMenuItem.Text = "点指定(&P)";
            this.点指定PToolStripMenuItem.Click += new System.EventHandler(this.ModeMenu_Click);
            // 
            // 円指定CToolStripMenuItem
            // 
            this.円指定CToolStripMenuItem.Name = "円指定CToolStripMenuItem";
            this.円指定CToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.円指定CToolStripMenuItem.Tag = "Circle";
            this.円指定CToolStripMenuItem.Text = "円指定(&C)";
            this.円指定CToolStripMenuItem.Click += new System.EventHandler(this.ModeMenu_Click);
            // 
            // 中心指定DToolStripMenuItem
            // 
            this.中心指定DToolStripMenuItem.Name = "中心指定DToolStripMenuItem";
            this.中心指定DToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.中心指定DToolStripMenuItem.Tag = "Center";
            this.中心指定DToolStripMenuItem.Text = "中心指定(&D)";
            this.中心指定DToolStripMenuItem.Click += new System.EventHandler(this.ModeMenu_Click);
            // 
            // 文字ToolStripMenuItem
            // 
            this.文字ToolStripMenuItem.Name = "文字ToolStripMenuItem";
            this.文字ToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.文字ToolStripMenuItem.Tag = "Text";
            this.文字ToolStripMenuItem.Text = "文字記入(&T)";
            this.文字ToolStripMenuItem.Click += new System.EventHandler(this.ModeMenu_Click);
            // 
            // 計測ToolStripMenuItem
            // 
            this.計測ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.連続長さ測定CToolStripMenuItem,
            this.長さ測定LToolStripMenuItem,
            this.高さ測定HToolStripMenuItem,
            this.幅測定WToolStripMenuItem,
            this.角度測定AToolStripMenuItem,
            this.面積測定ToolStripMenuItem});
            this.計測ToolStripMenuItem.Name = "計測ToolStripMenuItem";
            this.計測ToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
            this.計測ToolStripMenuItem.Text = "計測(&M)";
            // 
            // 連続長さ測定CToolStripMenuItem
            // 
            this.連続長さ測定CToolStripMenuItem.Name = "連続長さ測定CToolStripMenuItem";
            this.連続長さ測定CToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.連続長さ測定CToolStripMenuItem.Tag = "Line";
            this.連続長さ測定CToolStripMenuItem.Text = "連続長さ測定(&C)";
            this.連続長さ測定CToolStripMenuItem.Click += new System.EventHandler(this.ModeMenu_Click);
            // 
            // 長さ測定LToolStripMenuItem
            // 
            this.長さ測定LToolStripMenuItem.Name = "長さ測定LToolStripMenuItem";
            this.長さ測定LToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.長さ測定LToolStripMenuItem.Tag = "Diagonal";
            this.長さ測定LToolStripMenuItem.Text = "長さ測定(&L)";
            this.長さ測定LToolStripMenuItem.Click += new System.EventHandler(this.ModeMenu_Click);
            // 
            // 高さ測定HToolStripMenuItem
            // 
            this.高さ測定HToolStripMenuItem.Name = "高さ測定HToolStripMenuItem";
            this.高さ測定HToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.高さ測定HToolStripMenuItem.Tag = "Height";
            this.高さ測定HToolStripMenuItem.Text = "高さ測定(&H)";
            this.高さ測定HToolStripMenuItem.Click += new System.EventHandler(this.ModeMenu_Click);
            // 
            // 幅測定WToolStripMenuItem
            // 
            this.幅測定WToolStripMenuItem.Name = "幅測定WToolStripMenuItem";
            this.幅測定WToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.幅測定WToolStripMenuItem.Tag = "Width";
            this.幅測定WToolStripMenuItem.Text = "幅測定(&W)";
            this.幅測定WToolStripMenuItem.Click += new System.EventHandler(this.ModeMenu_Click);
            // 
            // 角度測定AToolStripMenuItem
            // 
            this.角度測定AToolStripMenuItem.Name = "角度測定AToolStripMenuItem";
            this.角度測定AToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.角度測定AToolStripMenuItem.Tag = "Angle";
            this.角度測定AToolStripMenuItem.Text = "角度測定(&T)";
            this.角度測定AToolStripMenuItem.Click += new System.EventHandler(this.ModeMenu_Click);
            // 
            // 面積測定ToolStripMenuItem
            // 
            this.面積測定ToolStripMenuItem.Name = "面積測定ToolStripMenuItem";
            this.面積測定ToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.面積測定ToolStripMenuItem.Tag = "Area";
            this.面積測定ToolStripMenuItem.Text = "面積測定(&A)";
            this.面積測定ToolStripMenuItem.Click += new System.EventHandler(this.ModeMenu_Click);
            // 
            // 校正ToolStripMenuItem
            // 
            this.校正ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.基準点設定RToolStripMenuItem,
            this.スケール校正CToolStripMenuItem,
            this.校正データ選択SToolStripMenuItem});
            this.校正ToolStripMenuItem.Name = "校正ToolStripMenuItem";
            this.校正ToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
            this.校正ToolStripMenuItem.Text = "校正(&C)";
            // 
            // 基準点設定RToolStripMenuItem
            // 
            this.基準点設定RToolStripMenuItem.Name = "基準点設定RToolStripMenuItem";
            this.基準点設定RToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.基準点設定RToolStripMenuItem.Tag = "RefPoint";
            this.基準点設定RToolStripMenuItem.Text = "基準点設定(&R)";
            this.基準点設定RToolStripMenuItem.Click += new System.EventHandler(this.ModeMenu_Click);
            // 
            // スケール校正CToolStripMenuItem
            // 
            this.スケール校正CToolStripMenuItem.Name = "スケール校正CToolStripMenuItem";
            this.スケール校正CToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.スケール校正CToolStripMenuItem.Tag = "Calib";
            this.スケール校正CToolStripMenuItem.Text = "スケール校正(&C)";
            this.スケール校正CToolStripMenuItem.Click += new System.EventHandler(this.ModeMenu_Click);
            // 
            // 校正データ選択SToolStripMenuItem
            // 
            this.校正データ選択SToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCalData1,
            this.tsmiCalData2,
            this.tsmiCalData3,
            this.tsmiCalData4,
            this.tsmiCalData5,
            this.tsmiCalData6});
            this.校正データ選択SToolStripMenuItem.Name = "校正データ選択SToolStripMenuItem";
            this.校正データ選択SToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.校正データ選択SToolStripMenuItem.Text = "校正データ選択(&S)";
            // 
            // tsmiCalData1
            // 
            this.tsmiCalData1.Name = "tsmiCalData1";
            this.tsmiCalData1.Size = new System.Drawing.Size(156, 22);
            this.tsmiCalData1.Tag = "1";
            this.tsmiCalData1.Text = "校正データ1";
            this.tsmiCalData1.Click += new System.EventHandler(this.CalibrationData_Click);
            // 
            // tsmiCalData2
            // 
            this.tsmiCalData2.Name = "tsmiCalData2";
            this.tsmiCalData2.Size = new System.Drawing.Size(156, 22);
            this.tsmiCalData2.Tag = "2";
            this.tsmiCalData2.Text = "校正データ2";
            this.tsmiCalData2.Click += new System.EventHandler(this.CalibrationData_Click);
            // 
            // tsmiCalData3
            // 
            this.tsmiCalData3.Name = "tsmiCalData3";
            this.tsmiCalData3.Size = new System.Drawing.Size(156, 22);
            this.tsmiCalData3.Tag = "3";
            this.tsmiCalData3.Text = "校正データ3";
            this.tsmiCalData3.Click += new System.EventHandler(this.CalibrationData_Click);
            // 
            // tsmiCalData4
            // 
            this.tsmiCalData4.Name = "tsmiCalData4";
            this.tsmiCalData4.Size = new System.Drawing.Size(156, 22);
            this.tsmiCalData4.Tag = "4";
            this.tsmiCalData4.Text = "校正データ4";
            this.tsmiCalData4.Click += new System.EventHandler(this.CalibrationData_Click);
            // 
            // tsmiCalData5
            // 
            this.tsmiCalData5.Name = "tsmiCalData5";
            this.tsmiCalData5.Size = new System.Drawing.Size(156, 22);
            this.tsmiCalData5.Tag = "5";
            this.tsmiCalData5.Text = "校正データ5";
            this.tsmiCalData5.Click += new System.EventHandler(this.CalibrationData_Click);
            // 
            // tsmiCalData6
            // 
            this.tsmiCalData6.Name = "tsmiCalData6";
            this.tsmiCalData6.Size = new System.Drawing.Size(156, 22);
            this.tsmiCalData6.Tag = "6";
            this.tsmiCalData6.Text = "校正なし（pix）";
            this.tsmiCalData6.Click += new System.EventHandler(this.CalibrationData_Click);
            // 
            // 画像処理ToolStripMenuItem
            // 
            this.画像処理ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.傾き補正CToolStripMenuItem,
            this.画像回転RToolStripMenuItem,
            this.倍率指定ZToolStripMenuItem,
            this.原寸に戻すOToolStripMenuItem,
            this.画像移動MToolStripMenuItem});
            this.画像処理ToolStripMenuItem.Name = "画像処理ToolStripMenuItem";
            this.画像処理ToolStripMenuItem.Size = new System.Drawing.Size(82, 20);
            this.画像処理ToolStripMenuItem.Text = "画像処理(&P)";
            // 
            // 傾き補正CToolStripMenuItem
            // 
            this.傾き補正CToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.水平補正HToolStripMenuItem,
            this.垂直補正VToolStripMenuItem});
            this.傾き補正CToolStripMenuItem.Name = "傾き補正CToolStripMenuItem";
            this.傾き補正CToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.傾き補正CToolStripMenuItem.Tag = "Correction";
            this.傾き補正CToolStripMenuItem.Text = "傾き補正(&C)";
            // 
            // 水平補正HToolStripMenuItem
            // 
            this.水平補正HToolStripMenuItem.Name = "水平補正HToolStripMenuItem";
            this.水平補正HToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.水平補正HToolStripMenuItem.Tag = "Correction";
            this.水平補正HToolStripMenuItem.Text = "水平補正(&H)";
            this.水平補正HToolStripMenuItem.Click += new System.EventHandler(this.ModeMenu_Click);
            // 
            // 垂直補正VToolStripMenuItem
            // 
            this.垂直補正VToolStripMenuItem.Name = "垂直補正VToolStripMenuItem";
            this.垂直補正VToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.垂直補正VToolStripMenuItem.Tag = "CorrectionV";
            this.垂直補正VToolStripMenuItem.Text = "垂直補正(&V)";
            this.垂直補正VToolStripMenuItem.Click += new System.EventHandler(this.ModeMenu_Click);
            // 
            // 画像回転RToolStripMenuItem
            // 
            this.画像回転RToolStripMenuItem.Name = "画像回転RToolStripMenuItem";
            this.画像回転RToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.画像回転RToolStripMenuItem.Tag = "Rotation";
            this.画像回転RToolStripMenuItem.Text = "画像回転(&R)";
            this.画像回転RToolStripMenuItem.Click += new System.EventHandler(this.ModeMenu_Click);
            // 
            // 倍率指定ZToolStripMenuItem
            // 
            this.倍率指定ZToolStripMenuItem.Name = "倍率指定ZToolStripMenuItem";
            this.倍率指定ZToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.倍率指定ZToolStripMenuItem.Tag = "Zoom";
            this.倍率指定ZToolStripMenuItem.Text = "倍率指定(&Z)";
            this.倍率指定ZToolStripMenuItem.Click += new System.EventHandler(this.ModeMenu_Click);
            // 
            // 原寸に戻すOToolStripMenuItem
            // 
            this.原寸に戻すOToolStripMenuItem.Name = "原寸に戻すOToolStripMenuItem";
            this.原寸に戻すOToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.原寸に戻すOToolStripMenuItem.Tag = "FullSize";
            this.原寸に戻すOToolStripMenuItem.Text = "原寸に戻す(&O)";
            this.原寸に戻すOToolStripMenuItem.Click += new System.EventHandler(this.ModeMenu_Click);
            // 
            // 画像移動MToolStripMenuItem
            // 
            this.画像移動MToolStripMenuItem.Name = "画像移動MToolStripMenuItem";
            this.画像移動MToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.画像移動MToolStripMenuItem.Tag = "Move";
            this.画像移動MToolStripMenuItem.Text = "画像移動(&M)";
            this.画像移動MToolStripMenuItem.Click += new System.EventHandler(this.ModeMenu_Click);
            // 
            // ヘルプHToolStripMenuItem
            // 
            this.ヘルプHToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ヘルプHToolStripMenuItem1,
            this.toolStripMenuItem4,
            this.clickMeasureのバージョン情報AToolStripMenuItem});
            this.ヘルプHToolStripMenuItem.Name = "ヘルプHToolStripMenuItem";
            this.ヘルプHToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.ヘルプHToolStripMenuItem.Text = "ヘルプ(&H)";
            // 
            // ヘルプHToolStripMenuItem1
            // 
            this.ヘルプHToolStripMenuItem1.Name = "ヘルプHToolStripMenuItem1";
            this.ヘルプHToolStripMenuItem1.Size = new System.Drawing.Size(250, 22);
            this.ヘルプHToolStripMenuItem1.Text = "ヘルプ(&H)";
            this.ヘルプHToolStripMenuItem1.Click += new System.EventHandler(this.ヘルプHToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(247, 6);
            // 
            // clickMeasureのバージョン情報AToolStripMenuItem
            // 
            this.clickMeasureのバージョン情報AToolStripMenuItem.Name = "clickMeasureのバージョン情報AToolStripMenuItem";
            this.clickMeasureのバージョン情報AToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.clickMeasureのバージョン情報AToolStripMenuItem.Text = "ClickMeasure　のバージョン情報(&A)";
            this.clickMeasureのバージョン情報AToolStripMenuItem.Click += new System.EventHandler(this.ClickMeasureのバージョン情報AToolStripMenuItem_Click);
            // 
            // scSplitWindow
            // 
            this.scSplitWindow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scSplitWindow.Location = new System.Drawing.Point(0, 0);
            this.scSplitWindow.Name = "scSplitWindow";
            // 
            // scSplitWindow.Panel1
            // 
            this.scSplitWindow.Panel1.Controls.Add(this.pnlImgBase);
            this.scSplitWindow.Panel1.Controls.Add(this.picImage);
            // 
            // scSplitWindow.Panel2
            // 
            this.scSplitWindow.Panel2.Controls.Add(this.scRightWindow);
            this.scSplitWindow.Size = new System.Drawing.Size(1542, 462);
            this.scSplitWindow.SplitterDistance = 1075;
            this.scSplitWindow.TabIndex = 4;
            this.scSplitWindow.Visible = false;
            // 
            // pnlImgBase
            // 
            this.pnlImgBase.Location = new System.Drawing.Point(64, 46);
            this.pnlImgBase.Name = "pnlImgBase";
            this.pnlImgBase.Size = new System.Drawing.Size(34, 77);
            this.pnlImgBase.TabIndex = 0;
            this.pnlImgBase.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicImage_MouseDown);
            this.pnlImgBase.MouseEnter += new System.EventHandler(this.PicImage_MouseEnter);
            this.pnlImgBase.MouseLeave += new System.EventHandler(this.picImage_MouseLeave);
            this.pnlImgBase.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicImage_MouseMove);
            this.pnlImgBase.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicImage_MouseUp);
            // 
            // picImage
            // 
            this.picImage.BackColor = System.Drawing.Color.Black;
            this.picImage.Location = new System.Drawing.Point(23, 26);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(128, 123);
            this.picImage.TabIndex = 3;
            this.picImage.TabStop = false;
            this.picImage.SizeChanged += new System.EventHandler(this.PicImage_SizeChanged);
            this.picImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicImage_MouseDown);
            this.picImage.MouseEnter += new System.EventHandler(this.PicImage_MouseEnter);
            this.picImage.MouseLeave += new System.EventHandler(this.picImage_MouseLeave);
            this.picImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicImage_MouseMove);
            this.picImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicImage_MouseUp);
            // 
            // scRightWindow
            // 
            this.scRightWindow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scRightWindow.Location = new System.Drawing.Point(0, 0);
            this.scRightWindow.Name = "scRightWindow";
            this.scRightWindow.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scRightWindow.Panel1
            // 
            this.scRightWindow.Panel1.Controls.Add(this.scSubImgWnd);
            // 
            // scRightWindow.Panel2
            // 
            this.scRightWindow.Panel2.Controls.Add(this.scDataWindow);
            this.scRightWindow.Size = new System.Drawing.Size(463, 462);
            this.scRightWindow.SplitterDistance = 183;
            this.scRightWindow.TabIndex = 0;
            // 
            // scSubImgWnd
            // 
            this.scSubImgWnd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scSubImgWnd.Location = new System.Drawing.Point(0, 0);
            this.scSubImgWnd.Name = "scSubImgWnd";
            // 
            // scSubImgWnd.Panel1
            // 
            this.scSubImgWnd.Panel1.Controls.Add(this.pnlZoomBase);
            this.scSubImgWnd.Panel1.Controls.Add(this.picZoom);
            // 
            // scSubImgWnd.Panel2
            // 
            this.scSubImgWnd.Panel2.Controls.Add(this.picViewPoint);
            this.scSubImgWnd.Panel2.Controls.Add(this.picSubImage);
            this.scSubImgWnd.Size = new System.Drawing.Size(463, 183);
            this.scSubImgWnd.SplitterDistance = 228;
            this.scSubImgWnd.TabIndex = 1;
            // 
            // pnlZoomBase
            // 
            this.pnlZoomBase.Location = new System.Drawing.Point(24, 27);
            this.pnlZoomBase.Name = "pnlZoomBase";
            this.pnlZoomBase.Size = new System.Drawing.Size(71, 63);
            this.pnlZoomBase.TabIndex = 1;
            // 
            // picZoom
            // 
            this.picZoom.BackColor = System.Drawing.Color.Black;
            this.picZoom.Location = new System.Drawing.Point(3, 3);
            this.picZoom.Name = "picZoom";
            this.picZoom.Size = new System.Drawing.Size(121, 120);
            this.picZoom.TabIndex = 0;
            this.picZoom.TabStop = false;
            this.picZoom.SizeChanged += new System.EventHandler(this.PicZoom_SizeChanged);
            // 
            // picViewPoint
            // 
            this.picViewPoint.BackColor = System.Drawing.Color.Transparent;
            this.picViewPoint.Location = new System.Drawing.Point(37, 46);
            this.picViewPoint.Name = "picViewPoint";
            this.picViewPoint.Size = new System.Drawing.Size(44, 59);
            this.picViewPoint.TabIndex = 5;
            this.picViewPoint.TabStop = false;
            this.picViewPoint.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picViewPoint_MouseDown);
            this.picViewPoint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picViewPoint_MouseMove);
            this.picViewPoint.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picViewPoint_MouseUp);
            // 
            // picSubImage
            // 
            this.picSubImage.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.picSubImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picSubImage.Location = new System.Drawing.Point(0, 0);
            this.picSubImage.Name = "picSubImage";
            this.picSubImage.Size = new System.Drawing.Size(231, 183);
            this.picSubImage.TabIndex = 4;
            this.picSubImage.TabStop = false;
            this.picSubImage.SizeChanged += new System.EventHandler(this.PicSubImage_SizeChanged);
            // 
            // scDataWindow
            // 
            this.scDataWindow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scDataWindow.Location = new System.Drawing.Point(0, 0);
            this.scDataWindow.Name = "scDataWindow";
            // 
            // scDataWindow.Panel1
            // 
            this.scDataWindow.Panel1.Controls.Add(this.dgvPointData);
            // 
            // scDataWindow.Panel2
            // 
            this.scDataWindow.Panel2.Controls.Add(this.dgvMeasData);
            this.scDataWindow.Size = new System.Drawing.Size(463, 275);
            this.scDataWindow.SplitterDistance = 224;
            this.scDataWindow.TabIndex = 0;
            // 
            // dgvPointData
            // 
            this.dgvPointData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPointData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPointData.Location = new System.Drawing.Point(0, 0);
            this.dgvPointData.Name = "dgvPointData";
            this.dgvPointData.ReadOnly = true;
            this.dgvPointData.RowTemplate.Height = 21;
            this.dgvPointData.Size = new System.Drawing.Size(224, 275);
            this.dgvPointData.TabIndex = 0;
            this.dgvPointData.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvPointData_RowHeaderMouseClick);
            this.dgvPointData.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.DgvPointData_RowsRemoved);
            // 
            // dgvMeasData
            // 
            this.dgvMeasData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMeasData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMeasData.Location = new System.Drawing.Point(0, 0);
            this.dgvMeasData.Name = "dgvMeasData";
            this.dgvMeasData.ReadOnly = true;
            this.dgvMeasData.RowTemplate.Height = 21;
            this.dgvMeasData.Size = new System.Drawing.Size(235, 275);
            this.dgvMeasData.TabIndex = 1;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.tsStatus);
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.AutoScroll = true;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.scSplitWindow);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1542, 462);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // toolStripContainer1.LeftToolStripPanel
            // 
            this.toolStripContainer1.LeftToolStripPanel.Controls.Add(this.tsFileMenu);
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(1579, 586);
            this.toolStripContainer1.TabIndex = 5;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.msMainMenu);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tsItemMenu2);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tsItemMenu);
            // 
            // tsFileMenu
            // 
            this.tsFileMenu.Dock = System.Windows.Forms.DockStyle.None;
            this.tsFileMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbFileOpen,
            this.tsbClipBoarsPaste,
            this.toolStripSeparator6,
            this.tsbEdit});
            this.tsFileMenu.Location = new System.Drawing.Point(0, 7);
            this.tsFileMenu.Name = "tsFileMenu";
            this.tsFileMenu.Size = new System.Drawing.Size(37, 134);
            this.tsFileMenu.TabIndex = 0;
            // 
            // tsbFileOpen
            // 
            this.tsbFileOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFileOpen.Image = ((System.Drawing.Image)(resources.GetObject("tsbFileOpen.Image")));
            this.tsbFileOpen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbFileOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFileOpen.Name = "tsbFileOpen";
            this.tsbFileOpen.Size = new System.Drawing.Size(35, 36);
            this.tsbFileOpen.Tag = "FileOpen";
            this.tsbFileOpen.Text = "画像を開く";
            this.tsbFileOpen.ToolTipText = "画像を開く";
            this.tsbFileOpen.Click += new System.EventHandler(this.tsbFileOpen_Click);
            // 
            // tsbClipBoarsPaste
            // 
            this.tsbClipBoarsPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbClipBoarsPaste.Image = ((System.Drawing.Image)(resources.GetObject("tsbClipBoarsPaste.Image")));
            this.tsbClipBoarsPaste.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbClipBoarsPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbClipBoarsPaste.Name = "tsbClipBoarsPaste";
            this.tsbClipBoarsPaste.Size = new System.Drawing.Size(35, 36);
            this.tsbClipBoarsPaste.Tag = "ClipBoardPaste";
            this.tsbClipBoarsPaste.Text = "画像をクリップボードから読込";
            this.tsbClipBoarsPaste.Click += new System.EventHandler(this.tsbClipBoardPaste_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(35, 6);
            // 
            // tsbEdit
            // 
            this.tsbEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbEdit.Image = ((System.Drawing.Image)(resources.GetObject("tsbEdit.Image")));
            this.tsbEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEdit.Name = "tsbEdit";
            this.tsbEdit.Size = new System.Drawing.Size(35, 36);
            this.tsbEdit.Tag = "Edit";
            this.tsbEdit.Text = "設定";
            this.tsbEdit.Click += new System.EventHandler(this.tsbEdit_Click);
            // 
            // tsItemMenu2
            // 
            this.tsItemMenu2.Dock = System.Windows.Forms.DockStyle.None;
            this.tsItemMenu2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel5,
            this.txtText,
            this.toolStripLabel2,
            this.tscTextAngle,
            this.tsbText,
            this.toolStripSeparator9,
            this.toolStripLabel1,
            this.tscCalib,
            this.tsUnitLabel,
            this.tsUnit,
            this.tsbCalib,
            this.toolStripSeparator11,
            this.tsLabel,
            this.tsMsgX,
            this.tsMsgY,
            this.toolStripSeparator12});
            this.tsItemMenu2.Location = new System.Drawing.Point(3, 24);
            this.tsItemMenu2.Name = "tsItemMenu2";
            this.tsItemMenu2.Size = new System.Drawing.Size(969, 39);
            this.tsItemMenu2.TabIndex = 3;
            // 
            // toolStripLabel5
            // 
            this.toolStripLabel5.Name = "toolStripLabel5";
            this.toolStripLabel5.Size = new System.Drawing.Size(67, 36);
            this.toolStripLabel5.Text = "文字記入：";
            // 
            // txtText
            // 
            this.txtText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtText.Font = new System.Drawing.Font("Yu Gothic UI", 9F);
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(200, 39);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(67, 36);
            this.toolStripLabel2.Text = "文字角度：";
            // 
            // tscTextAngle
            // 
            this.tscTextAngle.BackColor = System.Drawing.Color.Thistle;
            this.tscTextAngle.Items.AddRange(new object[] {
            "0",
            "15",
            "30",
            "45",
            "60",
            "75",
            "90",
            "105",
            "120",
            "135",
            "150",
            "165",
            "180",
            "195",
            "210",
            "225",
            "240",
            "255",
            "270",
            "285",
            "300",
            "315",
            "330",
            "345",
            "360"});
            this.tscTextAngle.MaxLength = 3;
            this.tscTextAngle.Name = "tscTextAngle";
            this.tscTextAngle.Size = new System.Drawing.Size(75, 39);
            this.tscTextAngle.Text = "0";
            this.tscTextAngle.TextChanged += new System.EventHandler(this.tscTextAngle_TextChanged);
            // 
            // tsbText
            // 
            this.tsbText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbText.Image = ((System.Drawing.Image)(resources.GetObject("tsbText.Image")));
            this.tsbText.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbText.Name = "tsbText";
            this.tsbText.Size = new System.Drawing.Size(36, 36);
            this.tsbText.Tag = "Text";
            this.tsbText.Text = "toolStripButton1";
            this.tsbText.ToolTipText = "文字記入";
            this.tsbText.Click += new System.EventHandler(this.ModeButton_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(69, 36);
            this.toolStripLabel1.Text = "校正データ：";
            // 
            // tscCalib
            // 
            this.tscCalib.BackColor = System.Drawing.Color.PowderBlue;
            this.tscCalib.Name = "tscCalib";
            this.tscCalib.Size = new System.Drawing.Size(200, 39);
            this.tscCalib.SelectedIndexChanged += new System.EventHandler(this.TscCalib_SelectedIndexChanged);
            // 
            // tsUnitLabel
            // 
            this.tsUnitLabel.Name = "tsUnitLabel";
            this.tsUnitLabel.Size = new System.Drawing.Size(43, 36);
            this.tsUnitLabel.Text = "単位：";
            // 
            // tsUnit
            // 
            this.tsUnit.Name = "tsUnit";
            this.tsUnit.Size = new System.Drawing.Size(22, 36);
            this.tsUnit.Text = "---";
            // 
            // tsbCalib
            // 
            this.tsbCalib.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCalib.Image = ((System.Drawing.Image)(resources.GetObject("tsbCalib.Image")));
            this.tsbCalib.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbCalib.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCalib.Name = "tsbCalib";
            this.tsbCalib.Size = new System.Drawing.Size(36, 36);
            this.tsbCalib.Tag = "Calib";
            this.tsbCalib.Text = "toolStripButton2";
            this.tsbCalib.ToolTipText = "スケール校正";
            this.tsbCalib.Click += new System.EventHandler(this.ModeButton_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 39);
            // 
            // tsLabel
            // 
            this.tsLabel.Name = "tsLabel";
            this.tsLabel.Size = new System.Drawing.Size(74, 36);
            this.tsLabel.Text = "<マウス位置>";
            // 
            // tsMsgX
            // 
            this.tsMsgX.Name = "tsMsgX";
            this.tsMsgX.Size = new System.Drawing.Size(22, 36);
            this.tsMsgX.Text = "---";
            // 
            // tsMsgY
            // 
            this.tsMsgY.Name = "tsMsgY";
            this.tsMsgY.Size = new System.Drawing.Size(22, 36);
            this.tsMsgY.Text = "---";
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 39);
            // 
            // frmMain
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1579, 586);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.msMainMenu;
            this.Name = "frmMain";
            this.Text = "ClickMeasure";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.frmMain_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.frmMain_DragEnter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmMain_KeyPress);
            this.Resize += new System.EventHandler(this.FrmMain_Resize);
            this.tsItemMenu.ResumeLayout(false);
            this.tsItemMenu.PerformLayout();
            this.tsStatus.ResumeLayout(false);
            this.tsStatus.PerformLayout();
            this.msMainMenu.ResumeLayout(false);
            this.msMainMenu.PerformLayout();
            this.scSplitWindow.Panel1.ResumeLayout(false);
            this.scSplitWindow.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scSplitWindow)).EndInit();
            this.scSplitWindow.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.scRightWindow.Panel1.ResumeLayout(false);
            this.scRightWindow.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scRightWindow)).EndInit();
            this.scRightWindow.ResumeLayout(false);
            this.scSubImgWnd.Panel1.ResumeLayout(false);
            this.scSubImgWnd.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scSubImgWnd)).EndInit();
            this.scSubImgWnd.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picZoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picViewPoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSubImage)).EndInit();
            this.scDataWindow.Panel1.ResumeLayout(false);
            this.scDataWindow.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scDataWindow)).EndInit();
            this.scDataWindow.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPointData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMeasData)).EndInit();
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.LeftToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.LeftToolStripPanel.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.tsFileMenu.ResumeLayout(false);
            this.tsFileMenu.PerformLayout();
            this.tsItemMenu2.ResumeLayout(false);
            this.tsItemMenu2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
