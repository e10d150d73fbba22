namespace ClickMeasure
{
    partial class frmSetting
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.lblPointerColor = new System.Windows.Forms.Label();
            this.btnPointerColor = new System.Windows.Forms.Button();
            this.lblLineColor = new System.Windows.Forms.Label();
            this.btnLineColor = new System.Windows.Forms.Button();
            this.lblFontColor = new System.Windows.Forms.Label();
            this.btnFontColor = new System.Windows.Forms.Button();
            this.lblPointerSize = new System.Windows.Forms.Label();
            this.nudPointerSize = new System.Windows.Forms.NumericUpDown();
            this.lblArrowSize = new System.Windows.Forms.Label();
            this.nudArrowSize = new System.Windows.Forms.NumericUpDown();
            this.lblFontSize = new System.Windows.Forms.Label();
            this.nudFontSize = new System.Windows.Forms.NumericUpDown();
            this.lblDigit = new System.Windows.Forms.Label();
            this.cmbDigit = new System.Windows.Forms.ComboBox();
            this.chkMeasurementText = new System.Windows.Forms.CheckBox();
            this.chkMeasurementUnit = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.SuspendLayout();
            // 
            // lblPointerColor
            // 
            this.lblPointerColor.Location = new System.Drawing.Point(12, 16);
            this.lblPointerColor.Name = "lblPointerColor";
            this.lblPointerColor.Size = new System.Drawing.Size(110, 19);
            this.lblPointerColor.Text = "ポインタの色：";
            // 
            // btnPointerColor
            // 
            this.btnPointerColor.Location = new System.Drawing.Point(128, 12);
            this.btnPointerColor.Name = "btnPointerColor";
            this.btnPointerColor.Size = new System.Drawing.Size(100, 22);
            this.btnPointerColor.TabIndex = 0;
            this.btnPointerColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // lblLineColor
            // 
            this.lblLineColor.Location = new System.Drawing.Point(12, 44);
            this.lblLineColor.Name = "lblLineColor";
            this.lblLineColor.Size = new System.Drawing.Size(110, 19);
            this.lblLineColor.Text = "線の色：";
            // 
            // btnLineColor
            // 
            this.btnLineColor.Location = new System.Drawing.Point(128, 40);
            this.btnLineColor.Name = "btnLineColor";
            this.btnLineColor.Size = new System.Drawing.Size(100, 22);
            this.btnLineColor.TabIndex = 1;
            this.btnLineColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // lblFontColor
            // 
            this.lblFontColor.Location = new System.Drawing.Point(12, 72);
            this.lblFontColor.Name = "lblFontColor";
            this.lblFontColor.Size = new System.Drawing.Size(110, 19);
            this.lblFontColor.Text = "文字の色：";
            // 
            // btnFontColor
            // 
            this.btnFontColor.Location = new System.Drawing.Point(128, 68);
            this.btnFontColor.Name = "btnFontColor";
            this.btnFontColor.Size = new System.Drawing.Size(100, 22);
            this.btnFontColor.TabIndex = 2;
            this.btnFontColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // lblPointerSize
            // 
            this.lblPointerSize.Location = new System.Drawing.Point(12, 100);
            this.lblPointerSize.Name = "lblPointerSize";
            this.lblPointerSize.Size = new System.Drawing.Size(110, 19);
            this.lblPointerSize.Text = "ポインタサイズ：";
            // 
            // nudPointerSize
            // 
            this.nudPointerSize.Location = new System.Drawing.Point(128, 96);
            this.nudPointerSize.Name = "nudPointerSize";
            this.nudPointerSize.Size = new System.Drawing.Size(100, 22);
            this.nudPointerSize.TabIndex = 3;
            this.nudPointerSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblArrowSize
            // 
            this.lblArrowSize.Location = new System.Drawing.Point(12, 128);
            this.lblArrowSize.Name = "lblArrowSize";
            this.lblArrowSize.Size = new System.Drawing.Size(110, 19);
            this.lblArrowSize.Text = "矢印サイズ：";
            // 
            // nudArrowSize
            // 
            this.nudArrowSize.Location = new System.Drawing.Point(128, 124);
            this.nudArrowSize.Name = "nudArrowSize";
            this.nudArrowSize.Size = new System.Drawing.Size(100, 22);
            this.nudArrowSize.TabIndex = 4;
            this.nudArrowSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblFontSize
            // 
            this.lblFontSize.Location = new System.Drawing.Point(12, 156);
            this.lblFontSize.Name = "lblFontSize";
            this.lblFontSize.Size = new System.Drawing.Size(110, 19);
            this.lblFontSize.Text = "文字サイズ：";
            // 
            // nudFontSize
            // 
            this.nudFontSize.Location = new System.Drawing.Point(128, 152);
            this.nudFontSize.Name = "nudFontSize";
            this.nudFontSize.Size = new System.Drawing.Size(100, 22);
            this.nudFontSize.TabIndex = 5;
            this.nudFontSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblDigit
            // 
            this.lblDigit.Location = new System.Drawing.Point(12, 184);
            this.lblDigit.Name = "lblDigit";
            this.lblDigit.Size = new System.Drawing.Size(110, 19);
            this.lblDigit.Text = "表示桁数：";
            // 
            // cmbDigit
            // 
            this.cmbDigit.Location = new System.Drawing.Point(128, 180);
            this.cmbDigit.Name = "cmbDigit";
            this.cmbDigit.Size = new System.Drawing.Size(100, 22);
            this.cmbDigit.TabIndex = 6;
            this.cmbDigit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDigit.Items.AddRange(new object[] {
            "0",
            "0.0",
            "0.00",
            "0.000"});
            // 
            // chkMeasurementText
            // 
            this.chkMeasurementText.Location = new System.Drawing.Point(12, 208);
            this.chkMeasurementText.Name = "chkMeasurementText";
            this.chkMeasurementText.Size = new System.Drawing.Size(216, 22);
            this.chkMeasurementText.TabIndex = 7;
            this.chkMeasurementText.Text = "測定値を文字記入に使う";
            // 
            // chkMeasurementUnit
            // 
            this.chkMeasurementUnit.Location = new System.Drawing.Point(12, 234);
            this.chkMeasurementUnit.Name = "chkMeasurementUnit";
            this.chkMeasurementUnit.Size = new System.Drawing.Size(216, 22);
            this.chkMeasurementUnit.TabIndex = 8;
            this.chkMeasurementUnit.Text = "文字記入に単位を付ける";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(57, 268);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 30);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(138, 268);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 30);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "キャンセル";
            // 
            // frmSetting
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(240, 310);
            this.Controls.Add(this.lblPointerColor);
            this.Controls.Add(this.btnPointerColor);
            this.Controls.Add(this.lblLineColor);
            this.Controls.Add(this.btnLineColor);
            this.Controls.Add(this.lblFontColor);
            this.Controls.Add(this.btnFontColor);
            this.Controls.Add(this.lblPointerSize);
            this.Controls.Add(this.nudPointerSize);
            this.Controls.Add(this.lblArrowSize);
            this.Controls.Add(this.nudArrowSize);
            this.Controls.Add(this.lblFontSize);
            this.Controls.Add(this.nudFontSize);
            this.Controls.Add(this.lblDigit);
            this.Controls.Add(this.cmbDigit);
            this.Controls.Add(this.chkMeasurementText);
            this.Controls.Add(this.chkMeasurementUnit);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "設定";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblPointerColor;
        private System.Windows.Forms.Button btnPointerColor;
        private System.Windows.Forms.Label lblLineColor;
        private System.Windows.Forms.Button btnLineColor;
        private System.Windows.Forms.Label lblFontColor;
        private System.Windows.Forms.Button btnFontColor;
        private System.Windows.Forms.Label lblPointerSize;
        private System.Windows.Forms.NumericUpDown nudPointerSize;
        private System.Windows.Forms.Label lblArrowSize;
        private System.Windows.Forms.NumericUpDown nudArrowSize;
        private System.Windows.Forms.Label lblFontSize;
        private System.Windows.Forms.NumericUpDown nudFontSize;
        private System.Windows.Forms.Label lblDigit;
        private System.Windows.Forms.ComboBox cmbDigit;
        private System.Windows.Forms.CheckBox chkMeasurementText;
        private System.Windows.Forms.CheckBox chkMeasurementUnit;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ColorDialog colorDialog1;
    }
}
