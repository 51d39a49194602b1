/*
 * Creates the main form and both overlay forms, then runs the message loop on the main form.
 */
using System;
using System.Windows.Forms;

namespace LapCounter
{
    static class Program
    {
        //メインウィンドウとInfo・Meterのサブウィンドウ
        public static Form1 mFrm;
        /// <summary>
        /// Static so Form1 and the tests can reach the same instance; Harness.Start replaces it for
        /// each test.
        /// </summary>
        public static Info mInfo;
        public static Meter mMeter;

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Info and Meter are created before Application.Run so they already exist when the
            // main form starts.
            mFrm = new Form1();
            mInfo = new Info();
            mMeter = new Meter();
            // Only mFrm is passed to Run, so the message loop ends when the main form closes.
            Application.Run(mFrm);
        }
    }
}
