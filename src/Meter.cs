/*
 * Wide topmost form with one read-only text box filling it.
 */
using System.Windows.Forms;

namespace LapCounter
{
    //回転数・速度・ギア・ストップウォッチを表示するサブウィンドウ（Form1が書き込む）
    public partial class Meter : Form
    {
        public Meter()
        {
            InitializeComponent();
        }
    }
}
