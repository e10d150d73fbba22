/*
 * Holds a processing-message form whose position the caller sets; MsgBoard replaces its label text
 * with the given message.
 */
using System.Windows.Forms;

namespace ClickMeasure
{
    // 機能説明：処理中メッセージ画面（位置は呼び出し側で指定）
    public partial class frmMessage : Form
    {
        public frmMessage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// メッセージを表示する
        /// </summary>
        public void MsgBoard(string sMessage)
        {
            lblMessage.Text = sMessage;
        }
    }
}
