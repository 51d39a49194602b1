/*
 * Builds the forms the same way Program does and tears them down after every test. When a race
 * test needs one, it launches the emulator stub and drives Form1's timer handler by hand through
 * reflection. The stub receives RAM writes over stdin and confirms each one with "ok". Tests share
 * static forms and Settings.Default, which is why parallel runs are disabled.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LapCounter.Tests
{
    //フォームをProgramと同じ順に作って表示し（Form1_LoadがInfoとMeterを表示する）、
    //必要ならVirtuaNESの代役（stubs/VirtuaNES）を起動して標準入力からRAMを書き込む
    public abstract class Harness : IDisposable
    {
        /// <summary>
        /// The two hide_window values, matching the setting default and the button text in
        /// borderless mode.
        /// </summary>
        protected const string Framed = "Info&&meter枠透明化", Borderless = "Info&&meter枠実体化";
        Process emulator;

        /// <summary>
        /// The setting is written before Form1 is created so Load reads it, and both overlays must
        /// exist before Show runs Load.
        /// </summary>
        protected static void Start(string hideWindow = Framed)
        {
            Properties.Settings.Default.hide_window = hideWindow;
            Program.mFrm = new Form1();
            Program.mInfo = new Info();
            Program.mMeter = new Meter();
            Program.mFrm.Show();
        }

        //代役のエミュレータを起動し、タイマーは止めてTick()だけで進める
        protected void StartRace()
        {
            // The timer is disabled so state changes only when a test calls Tick, which keeps the
            // RAM writes and the assertions in step.
            Start();
            ((Timer)typeof(Form1).GetField("timer1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Program.mFrm)).Enabled = false;
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs parent directories until one contains stubs/VirtuaNES; trimming the trailing
            // slash makes GetDirectoryName move up a level instead of returning the same
            // directory.
            while (!File.Exists(Path.Combine(dir, "stubs", "VirtuaNES")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            // Stdin and stdout are redirected so that Feed can write commands and read the
            // acknowledgements.
            emulator = Process.Start(new ProcessStartInfo(Path.Combine(dir, "stubs", "VirtuaNES"))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            });
        }

        //1行ごとに代役の「ok」を待つ
        protected void Feed(params string[] lines)
        {
            foreach (string line in lines)
            {
                emulator.StandardInput.WriteLine(line);
                emulator.StandardInput.Flush();
                // Blocks until the stub answers, so the write is in place before the next Tick
                // reads RAM.
                Assert.Equal("ok", emulator.StandardOutput.ReadLine());
            }
        }

        //画面の文字列（0x360）：周回数は7-8文字目、順位は11、タイムは12-17、状態は18-23
        protected static string Row(int lap, int pos, string time, string condition = "")
        {
            // Example: Row(1, 5, "32.10") gives "RACE    1  5 32.10      ". The position has no
            // width, so it must be one digit to keep the later columns in place.
            return String.Format("0 360 \"RACE   {0,2}  {1}{2,6}{3,-6}\"", lap, pos, time, condition);
        }

        public void Dispose()
        {
            if (emulator != null)
            {
                emulator.Kill();
                emulator.WaitForExit();
            }
            // Reload discards the in-memory hide_window change, so the next test starts from
            // stored values.
            Properties.Settings.Default.Reload();
            Program.mInfo.Dispose();
            Program.mMeter.Dispose();
            Program.mFrm.Dispose();
        }

        protected static T Find<T>(string name) where T : Control
        {
            // Takes the first match found anywhere under Form1; an unknown name throws rather than
            // returning null.
            return (T)Program.mFrm.Controls.Find(name, true)[0];
        }

        protected static void Tick()
        {
            // Calls the timer handler with a null sender, as the disabled timer would have done.
            typeof(Form1).GetMethod("timer1_Tick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Program.mFrm, new object[] { null, EventArgs.Empty });
        }
    }
}
