namespace ClickMeasure
{
    partial class frmInputCalib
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
            this.lblLength = new System.Windows.Forms.Label();
            this.txtLength = new System.Windows.Forms.TextBox();
            this.grpDirection = new System.Windows.Forms.GroupBox();
            this.rbX = new System.Windows.Forms.RadioButton();
            this.rbY = new System.Windows.Forms.RadioButton();
            this.rbXY = new System.Windows.Forms.RadioButton();
            this.lblCalName = new System.Windows.Forms.Label();
            this.txtCalName = new System.Windows.Forms.TextBox();
            this.lblMeasurement = new System.Windows.Forms.Label();
            this.txtMeasurement = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpDirection.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblLength
            // 
            this.lblLength.Location = new System.Drawing.Point(12, 15);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(100, 19);
            this.lblLength.Text = "2点間の実寸法：";
            // 
            // txtLength
            // 
            this.txtLength.Location = new System.Drawing.Point(118, 12);
            this.txtLength.Name = "txtLength";
            this.txtLength.Size = new System.Drawing.Size(160, 19);
            this.txtLength.TabIndex = 0;
            // 
            // grpDirection
            // 
            this.grpDirection.Controls.Add(this.rbX);
            this.grpDirection.Controls.Add(this.rbY);
            this.grpDirection.Controls.Add(this.rbXY);
            this.grpDirection.Location = new System.Drawing.Point(12, 40);
            this.grpDirection.Name = "grpDirection";
            this.grpDirection.Size = new System.Drawing.Size(266, 48);
            this.grpDirection.TabIndex = 1;
            this.grpDirection.TabStop = false;
            this.grpDirection.Text = "校正方向";
            // 
            // rbX
            // 
            this.rbX.Location = new System.Drawing.Point(10, 18);
            this.rbX.Name = "rbX";
            this.rbX.Size = new System.Drawing.Size(80, 20);
            this.rbX.Text = "X方向";
            // 
            // rbY
            // 
            this.rbY.Location = new System.Drawing.Point(92, 18);
            this.rbY.Name = "rbY";
            this.rbY.Size = new System.Drawing.Size(80, 20);
            this.rbY.Text = "Y方向";
            // 
            // rbXY
            // 
            this.rbXY.Checked = true;
            this.rbXY.Location = new System.Drawing.Point(174, 18);
            this.rbXY.Name = "rbXY";
            this.rbXY.Size = new System.Drawing.Size(80, 20);
            this.rbXY.Text = "XY方向";
            // 
            // lblCalName
            // 
            this.lblCalName.Location = new System.Drawing.Point(12, 99);
            this.lblCalName.Name = "lblCalName";
            this.lblCalName.Size = new System.Drawing.Size(100, 19);
            this.lblCalName.Text = "校正名：";
            // 
            // txtCalName
            // 
            this.txtCalName.Location = new System.Drawing.Point(118, 96);
            this.txtCalName.Name = "txtCalName";
            this.txtCalName.Size = new System.Drawing.Size(160, 19);
            this.txtCalName.TabIndex = 2;
            // 
            // lblMeasurement
            // 
            this.lblMeasurement.Location = new System.Drawing.Point(12, 126);
            this.lblMeasurement.Name = "lblMeasurement";
            this.lblMeasurement.Size = new System.Drawing.Size(100, 19);
            this.lblMeasurement.Text = "単位：";
            // 
            // txtMeasurement
            // 
            this.txtMeasurement.Location = new System.Drawing.Point(118, 123);
            this.txtMeasurement.Name = "txtMeasurement";
            this.txtMeasurement.Size = new System.Drawing.Size(160, 19);
            this.txtMeasurement.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(107, 156);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 30);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(188, 156);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 30);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "キャンセル";
            // 
            // frmInputCalib
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(290, 198);
            this.Controls.Add(this.lblLength);
            this.Controls.Add(this.txtLength);
            this.Controls.Add(this.grpDirection);
            this.Controls.Add(this.lblCalName);
            this.Controls.Add(this.txtCalName);
            this.Controls.Add(this.lblMeasurement);
            this.Controls.Add(this.txtMeasurement);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInputCalib";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "スケール校正";
            this.grpDirection.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblLength;
        private System.Windows.Forms.TextBox txtLength;
        private System.Windows.Forms.GroupBox grpDirection;
        private System.Windows.Forms.RadioButton rbX;
        private System.Windows.Forms.RadioButton rbY;
        private System.Windows.Forms.RadioButton rbXY;
        private System.Windows.Forms.Label lblCalName;
        private System.Windows.Forms.TextBox txtCalName;
        private System.Windows.Forms.Label lblMeasurement;
        private System.Windows.Forms.TextBox txtMeasurement;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
