/*
 * About dialog that shows the executing assembly's version, for example "Ver.1.0.0.0".
 */
using System.Reflection;
using System.Windows.Forms;

namespace ClickMeasure
{
    // 機能説明：バージョン情報画面
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            InitializeComponent();
            lblVersion.Text = "Ver." + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}
