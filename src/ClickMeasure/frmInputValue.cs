/*
 * Generic value prompt. The caller sets the title and message with MessageLabel, shows the dialog
 * and reads gsValue afterwards. gsValue stays empty unless OK was clicked.
 */
using System;
using System.Windows.Forms;

namespace ClickMeasure
{
    // 機能説明：数値入力画面（回転角度・倍率）
    public partial class frmInputValue : Form
    {
        /// <summary>
        /// 入力された値（キャンセル時は空文字）
        /// </summary>
        public string gsValue = "";

        public frmInputValue()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 画面のタイトルとメッセージを設定する
        /// </summary>
        public void MessageLabel(string sTitle, string sMessage)
        {
            Text = sTitle;
            lblMessage.Text = sMessage;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The text is copied exactly as typed, without parsing, so the caller must convert and
            // validate it.
            gsValue = txtValue.Text;
        }
    }
}
