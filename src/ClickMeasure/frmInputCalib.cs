/*
 * Calibration dialog. The caller presets the name and unit through the setter properties and shows
 * the dialog modally. It then reads CancelFlag, CalMode, InputData, CalName and GetMeasurement. OK
 * closes the dialog only after the length parses as a number above zero. Cancel or closing the
 * window leaves CancelFlag true and InputData at 0.
 */
using System;
using System.Windows.Forms;

namespace ClickMeasure
{
    // 機能説明：スケール校正入力画面
    // 　　　　　指定した2点間の実寸法・方向・校正名・単位を入力します
    public partial class frmInputCalib : Form
    {
        public frmInputCalib()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 校正名の初期値
        /// </summary>
        public string SetCalName { set { txtCalName.Text = value; } }

        /// <summary>
        /// 単位の初期値
        /// </summary>
        public string SetMeasurement { set { txtMeasurement.Text = value; } }

        /// <summary>
        /// 中止されたとき true
        /// </summary>
        public bool CancelFlag { get; private set; } = true;

        /// <summary>
        /// 校正方向（1:X方向 2:Y方向 3:XY方向）
        /// </summary>
        public int CalMode { get { return rbX.Checked ? 1 : rbY.Checked ? 2 : 3; } }

        /// <summary>
        /// 入力された実寸法
        /// </summary>
        public double InputData { get; private set; }

        public string CalName { get { return txtCalName.Text; } }

        public string GetMeasurement { get { return txtMeasurement.Text; } }

        private void btnOK_Click(object sender, EventArgs e)
        {
            double dLength;
            // Writing !(dLength > 0) also rejects NaN. So "0", "-3" and "NaN" all show the error
            // and keep the dialog open.
            if (!double.TryParse(txtLength.Text, out dLength) || !(dLength > 0))
            {
                MessageBox.Show("実寸法には正の数値を入力してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            InputData = dLength;
            CancelFlag = false;
            // btnOK has no DialogResult in the designer, so only this assignment closes the
            // dialog, and only after validation passes.
            DialogResult = DialogResult.OK;
        }
    }
}
