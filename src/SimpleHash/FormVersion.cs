/*
 * A window that shows version information; its constructor only calls InitializeComponent.
 */
using System.Windows.Forms;

namespace SimpleHash
{
    ///<summary>バージョン情報画面だよ</summary>
    public partial class FormVersion : Form
    {
        ///<summary>バージョン情報画面を作るよ</summary>
        public FormVersion()
        {
            InitializeComponent();
        }
    }
}
