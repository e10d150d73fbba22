/*
 * Settings dialog for the drawing colours, the pointer, arrow and font sizes, the digit format and
 * two text-entry options. The caller fills the controls with SetLinePnt, shows the form modally,
 * then calls GetLinePnt. GetLinePnt copies values back only when the dialog closed with OK, so the
 * calls must come in the order set, show, get. The three colours live in the buttons' BackColor,
 * which btnColor_Click edits through the single shared ColorDialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClickMeasure
{
    // 機能説明：設定画面（描画の色・サイズ・表示桁数・文字記入の設定）
    public partial class frmSetting : Form
    {
        public frmSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 現在の設定を画面に表示する
        /// </summary>
        public void SetLinePnt(Color colPointer, Color colLine, Color colFont, int iPointerSize, int iArrowSize, int iFontSize, string sDigit, bool bMeasurementText, bool bMeasurementUnit)
        {
            btnPointerColor.BackColor = colPointer;
            btnLineColor.BackColor = colLine;
            btnFontColor.BackColor = colFont;
            // Each size must lie within its control's Minimum of 1 and Maximum, or setting Value
            // throws.
            nudPointerSize.Value = iPointerSize;
            nudArrowSize.Value = iArrowSize;
            nudFontSize.Value = iFontSize;
            // A string that is not one of the four listed formats leaves nothing selected, and
            // GetLinePnt then keeps the caller's old string.
            cmbDigit.SelectedItem = sDigit;
            chkMeasurementText.Checked = bMeasurementText;
            chkMeasurementUnit.Checked = bMeasurementUnit;
        }

        /// <summary>
        /// 設定を返す（OK のときは画面の値、キャンセルのときは渡された値のまま）
        /// </summary>
        public void GetLinePnt(ref Color colPointer, ref Color colLine, ref Color colFont, ref int iPointerSize, ref int iArrowSize, ref int iFontSize, ref string sDigit, ref bool bMeasurementText, ref bool bMeasurementUnit)
        {
            if (DialogResult != DialogResult.OK) return;
            colPointer = btnPointerColor.BackColor;
            colLine = btnLineColor.BackColor;
            colFont = btnFontColor.BackColor;
            iPointerSize = (int)nudPointerSize.Value;
            iArrowSize = (int)nudArrowSize.Value;
            iFontSize = (int)nudFontSize.Value;
            sDigit = (string)cmbDigit.SelectedItem ?? sDigit;
            bMeasurementText = chkMeasurementText.Checked;
            bMeasurementUnit = chkMeasurementUnit.Checked;
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            Button btnColor = (Button)sender;
            colorDialog1.Color = btnColor.BackColor;
            // Cancelling the colour dialog leaves the button colour, and so the setting,
            // unchanged.
            if (colorDialog1.ShowDialog(this) == DialogResult.OK) btnColor.BackColor = colorDialog1.Color;
        }
    }
}
