/*
 * Form with one black, borderless, read-only, topmost text box filling it.
 */
using System.Windows.Forms;

namespace LapCounter
{
    //ラップ情報を表示するサブウィンドウ（Form1が書き込む）
    public partial class Info : Form
    {
        public Info()
        {
            InitializeComponent();
        }
    }
}
