/*
 * Polls every running VirtuaNES process on each timer tick, reads bytes at fixed offsets from one
 * base address, and turns them into a live meter, per-lap records and a short lap history.
 * timer1_Tick gathers the raw values and runs small state machines for free practice, start
 * waiting and pit entry. It then redraws the Meter overlay, and when the on-screen lap text
 * changes it records the finished lap in the grid, the Info overlay and the history arrays.
 * DataClear resets the shared lap state and draws placeholders; the Clear button and the
 * free-practice and start-wait transitions call it. The remaining handlers switch the overlays'
 * border, transparency, background color and topmost state, and the border choice is carried
 * through the hide_window setting, which is bound to button1's text and saved on close.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LapCounter
{
    public partial class Form1 : Form
    {
        //FormLapCounterの再描画を停止・再開する定数
        const uint WM_SETREDRAW = 0x000B;
        /// <summary>
        /// Declares kernel32 ReadProcessMemory, which copies dwSize bytes from an address in
        /// another process into lpBuffer; the tick handler ignores both the return value and the
        /// reported byte count.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern bool ReadProcessMemory(int hProcess, IntPtr lpBaseAddress, [Out] byte[] lpBuffer, uint dwSize, out uint lpNumberOfBytesRead);

        //PlaySound用定数
        const int SND_SYNC = 0x0000;
        const int SND_ASYNC = 0x0001;
        const int SND_LOOP = 0x0008;
        /// <summary>
        /// Every PlaySound call in this file combines SND_FILENAME with SND_ASYNC, so the first
        /// argument is taken as a file name and the call returns without waiting for playback.
        /// </summary>
        const int SND_FILENAME = 0x00020000;
        const int SND_RESOURCE = 0x00040004;
        
        //FormLapCounterの再描画を停止・再開する関数
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);
        //効果音を鳴らす関数
        [DllImport("winmm.dll")]
        static extern bool PlaySound(string s1, IntPtr i1, int i2);
        #region パブリック変数
        //ラップ数保存用
        public string sLapCount = "disable";
        //ラップタイム保存用
        public string sLapTime = "disable";
        //ラップの状態用
        public string sLapCondition = "";
        /// <summary>
        /// トータルタイムレコード保存用
        /// </summary>
        public double TotalRecord = 0;
        //ベストラップ計算用
        public string sBestLap = "999.99";
        //サブウィンドウの表示状態
        public bool SubWindowStatus = true;
        //スタート待ち状態
        public bool WaitStartTime;
        //前回の周回カウンタ
        public int sTimerCounter;
        //Pitに入った事を示すための変数
        public bool PitIn;
        //次の周回でPITWORKと表示するための変数
        public bool PitCondition;
        //計測中かどうか
        public bool RaceStatus;
        //フリー走行状態
        public bool FreePlactice;
        #endregion
        #region プライベート変数
        //Infoラップ情報履歴用
        private string[] LapStock = new string[6];
        /// <summary>
        /// Parallel to LapStock: each slot holds the hex ARGB text used to color the history line
        /// at the same index. Six slots let the shift loop push the oldest of the five shown
        /// entries into index 5.
        /// </summary>
        private string[] LapStockC = new string[6];
        //ラップタイム計測用
        private System.Diagnostics.Stopwatch swTime = new System.Diagnostics.Stopwatch();
        //トータルタイム計測用
        private System.Diagnostics.Stopwatch swTotal = new System.Diagnostics.Stopwatch();
        #endregion

        public Form1()
        {
            InitializeComponent();
        }

        #region Eventメソッド
        /// <summary>
        /// VirtuaNESのRAMを読みに行く
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            //使用する変数の初期化
            string tLapCount = "", tPosiCount = "", tPosi = "", tSector = "", tAroundCount = "";
            int rpmColor =0,tRpm=0;
            double lSpeed=0;
            int
                Gear=0,
                flag1=0,
                flag2=0,
                flag3=0,
                flag4=0,
                flag5=0,
                flag6=0;
            int i;
            //RAM読み込み開始位置
            int nbaseAddress = 5890992;
            // ReadText receives one 32-byte block of text characters; Readheap is a scratch buffer
            // reused by every one- and two-byte read below.
            byte[] ReadText = new byte[32];
            byte[] Readheap = new byte[4];
            uint num;
            
            // One hex ARGB string per gear, indexed by Gear - 1; with six entries it covers gear
            // bytes 0 through 5.
            string[] ColData = { "783366FF", "7833CCFF", "7800FF00", "78FFFF00", "78FFCC33", "78AA0000"};
            //VirtuaNESの検索・アタッチ
            if (System.Diagnostics.Process.GetProcessesByName("VirtuaNES").Length < 1)
            {
                //エミュレータが起動してない時はメッセージを出して終了
                richTextBox1.Clear();
                // The font and color are set before AppendText because RichTextBox applies
                // SelectionFont and SelectionColor to text inserted at the caret after they are
                // set; every overlay write in this file uses that pattern.
                Font deaFont = new Font(richTextBox1.Font.FontFamily, 14, FontStyle.Bold);
                richTextBox1.SelectionFont = deaFont;
                // Color strings are parsed as base-16 ARGB integers, and every one used here
                // begins with 78, so all overlay text shares the same alpha byte.
                richTextBox1.SelectionColor = Color.FromArgb(Convert.ToInt32("78FF0000", 16));
                richTextBox1.AppendText("VurtuaNESを起動してください");
                // Returning here leaves every lap state untouched, so counting carries on from
                // where it was once the emulator is running again.
                return;
            }
            //エミュレータが起動している
            System.Diagnostics.Process[] process = System.Diagnostics.Process.GetProcessesByName("VirtuaNES");
            // Every matching process is read in turn, so if more than one VirtuaNES is running,
            // the values from the last one in the array are used.
            foreach (System.Diagnostics.Process p in process)
            {
                // プロセスのハンドル
                int hProcess = p.Handle.ToInt32();

                // Six single bytes go into flag1 to flag6. The code gives them meaning only
                // through its comparisons below: 194 for start waiting, 255 for free practice, 17
                // for pit entry, and flag5 as a value compared across ticks.
                ReadProcessMemory(hProcess, (IntPtr)(nbaseAddress + 0x2E), Readheap, 1, out num);
                flag1 = Readheap[0];
                ReadProcessMemory(hProcess, (IntPtr)(nbaseAddress + 0xE4), Readheap, 1, out num);
                flag2 = Readheap[0];
                ReadProcessMemory(hProcess, (IntPtr)(nbaseAddress + 0xE7), Readheap, 1, out num);
                flag3 = Readheap[0];
                ReadProcessMemory(hProcess, (IntPtr)(nbaseAddress + 0xEA), Readheap, 1, out num);
                flag4 = Readheap[0];
                ReadProcessMemory(hProcess, (IntPtr)(nbaseAddress + 0x5A), Readheap, 1, out num);
                flag5 = Readheap[0];
                ReadProcessMemory(hProcess, (IntPtr)(nbaseAddress + 0x6E), Readheap, 1, out num);
                flag6 = Readheap[0];

                // The two bytes are combined little-endian: 0x10 and 0x27 give 16 + 39 * 256 =
                // 10000.
                ReadProcessMemory(hProcess, (IntPtr)(nbaseAddress + 0x72), Readheap, 2, out num);
                tRpm = Readheap[0] + Readheap[1] * 256;
                ReadProcessMemory(hProcess, (IntPtr)(nbaseAddress + 0x75), Readheap, 1, out num);
                lSpeed = Readheap[0];
                // Scales the byte to the range 0 to 400; a raw 128 gives 400 * 128 / 255, about
                // 200.8.
                lSpeed = 400 * (lSpeed / 255);
                
                ReadProcessMemory(hProcess, (IntPtr)(nbaseAddress + 0x360), ReadText, 32, out num);
                //表示できない文字は空白に置き換える
                for (i = 0; i < 32; i++)
                {
                    // Non-printable bytes become spaces so the fixed character positions read
                    // later yield printable text; DoEvents inside the loop lets the form process
                    // pending messages during the tick.
                    if (ReadText[i] <= 0x1f || ReadText[i] >= 0x7f)
                    {
                        ReadText[i] = 0x20;
                    }
                    System.Windows.Forms.Application.DoEvents();
                }
                ReadProcessMemory(hProcess, (IntPtr)(nbaseAddress + 0x5A1), Readheap, 1, out num);
                // The byte is shifted to start at 1, so a raw 0 shows as gear 1 and selects
                // ColData[0].
                Gear = Readheap[0] + 1;
                p.Dispose();
            }
            //フリー走行状態になったら計測を初期化して開始
            if (flag6 == 255 && !FreePlactice)
            {
                // Entering free practice (flag6 reaching 255) stops and zeroes both stopwatches,
                // clears every display and starts timing at once with RaceStatus true.
                // FreePlactice limits this to the tick on which the state begins.
                swTime.Stop();
                swTotal.Stop();
                DataClear();
                swTime.Reset();
                swTotal.Reset();
                swTime.Start();
                swTotal.Start(); 
                sTimerCounter = 0;
                WaitStartTime = false;
                RaceStatus = true;
                PitCondition = false;
                PitIn = false;		//Pitに入った事を示すための変数
                FreePlactice = true;
            }
            if (flag6 != 255 && FreePlactice)
            {
                // Leaving free practice only drops the flags; both stopwatches keep running.
                PitCondition = false;
                FreePlactice = false;
            }
            //スタート待ちの間は計測を止める
            if (flag1 == 194 && !WaitStartTime)
            {
                // While flag1 is 194 the timers are paused and the data is cleared once;
                // WaitStartTime keeps this from repeating on later ticks.
                swTime.Stop();
                swTotal.Stop();
                DataClear();
                WaitStartTime = true;
                sTimerCounter = 0;
            }
            //上記からの復帰
            if (flag1 != 194 && WaitStartTime)
            {
                // When the start wait ends, both stopwatches restart from zero and RaceStatus is
                // set again, because DataClear above cleared it.
                swTime.Reset();
                swTotal.Reset();
                swTime.Start();
                swTotal.Start();
                WaitStartTime = false;
                RaceStatus = true;
                PitCondition = false;
                PitIn = false;		//Pitに入った事を示すための変数
            }
            //ピットインの検出
            if (RaceStatus && flag5 == sTimerCounter &&!PitIn && flag2==17 && flag3 == 17 && flag4 == 17)
            {
                // Pit entry needs all three bytes equal to 17 and flag5 unchanged since the
                // previous tick, because sTimerCounter holds flag5 from the last tick. Unless
                // checkBox2 is checked, both overlays are blanked for the pit stay.
                if (!Program.mFrm.checkBox2.Checked)
                {
                    Program.mMeter.richTextBox1.Clear();
                    Program.mInfo.richTextBox1.Clear();
                }
                PitIn = true;	//Pitに入った事を示す変数
            }
            else if (flag5 != sTimerCounter && PitIn)
            {
                // Once flag5 changes after a pit entry, PitIn ends and PitCondition marks the next
                // recorded lap with PITWORK.
                PitIn = false;
                PitCondition = true;	//次の周回でPitConditionにする変数
            }

            //周回カウンタを保存
            if (RaceStatus)
            {
                // flag5 is stored only while RaceStatus is true, so pit detection compares against
                // the last value seen during timing.
                sTimerCounter = flag5;
                
            }
            string tTotalTime = swTotal.Elapsed.ToString();
            // TimeSpan.ToString leaves out the fraction when it is zero (a fresh stopwatch gives
            // "00:00:00"). Shorter text is therefore replaced with an eleven-character
            // placeholder, so Substring(0, 11) below has enough characters; "00:01:23.4567890" is
            // cut to "00:01:23.45".
            if (tTotalTime.Length < 11)
            {
                tTotalTime = "##:##:##.##";
            }
            //Meterの表示
            if (!PitIn && RaceStatus)
            {
                // WM_SETREDRAW 0 suspends painting while the meter text is rebuilt piece by piece,
                // and 1 resumes it at the end, so the cleared intermediate state is not painted.
                // The meter is skipped while PitIn is set or outside timing.
                SendMessage(Program.mMeter.richTextBox1.Handle, WM_SETREDRAW, 0, 0);
                Program.mMeter.richTextBox1.Clear();
                Font rpmFont = new Font(Program.mMeter.richTextBox1.Font.FontFamily, 14, FontStyle.Bold);
                Font rpmNumeralsFont = new Font(Program.mMeter.richTextBox1.Font.FontFamily, 24, FontStyle.Bold);
                // The rpm color is a 0xRRGGBB value that moves through 4000-rpm bands. Below 4000,
                // blue is full and green rises; for example, 2000 gives 255 + 256 * 127 = 32767
                // (0x007FFF). Up to 8000 blue falls, and up to 12000 red rises over full green.
                // Dividing by 15.7 keeps each band within 0 to 254.
                if (tRpm < 4000)
                {
                    rpmColor = 255 + 256 * (int)(tRpm / 15.7);
                }
                else if (tRpm < 8000)
                {
                    rpmColor = 65535 - (int)((tRpm - 4000) / 15.7) ;
                }
                else if (tRpm < 12000)
                {
                    rpmColor = 65280 + 65536 * (int)((tRpm - 8000) / 15.7);
                }
                else
                {
                    // (tRpm - 12000) / 68 is integer division, so red drops one step per 68 rpm
                    // while green drops one step per 17.2 rpm. At 13000 rpm that is 14 and 58
                    // steps, giving 0xF1C500.
                    rpmColor = 16776960 - 65536 * ((tRpm - 12000) / 68) - 256 * (int)((tRpm - 12000) / 17.2);
                }
                Program.mMeter.richTextBox1.SelectionFont = rpmNumeralsFont;
                // 2013265920 is 0x78000000, the same leading byte as the hex color strings; adding
                // it puts that alpha onto the computed RGB value.
                Program.mMeter.richTextBox1.SelectionColor = Color.FromArgb(2013265920 + rpmColor);
                // {0,5:D} right-aligns the rpm in five characters, so the rest of the meter line
                // keeps its position as digit counts change.
                Program.mMeter.richTextBox1.AppendText(String.Format("{0,5:D}", tRpm));
                Program.mMeter.richTextBox1.SelectionFont = rpmFont;
                Program.mMeter.richTextBox1.SelectionColor = Color.FromArgb(Convert.ToInt32("78FFFFFF", 16));
                Program.mMeter.richTextBox1.AppendText("rpm ");
                if (lSpeed < 100)
                {
                    // flag1 is no longer needed as a flag, so it now holds the speed color. The
                    // same bands apply every 100 km/h, scaled by 2.54 so each spans 0 to 254; for
                    // example, 50 km/h gives 255 + 256 * 127.
                    flag1 = 255 + 256 * (int)(lSpeed*2.54);
                }
                else if(lSpeed < 200)
                {
                    flag1 = 65535 - (int)((lSpeed - 100) * 2.54);
                }
                else if(lSpeed < 300)
                {
                    flag1 = 65280 + 65536 * (int)((lSpeed - 200) * 2.54);
                }
                else
                {
                    flag1 = 16776960 - 65536 * (int)((lSpeed - 300)/1.5) - 256 * (int)((lSpeed - 300) * 2.54);
                }
                Program.mMeter.richTextBox1.SelectionFont = rpmNumeralsFont;
                Program.mMeter.richTextBox1.SelectionColor = Color.FromArgb(2013265920 + flag1);
                Program.mMeter.richTextBox1.AppendText(String.Format("{0,3:D}", Convert.ToInt32(lSpeed)));
                Program.mMeter.richTextBox1.SelectionFont = rpmFont;
                Program.mMeter.richTextBox1.SelectionColor = Color.FromArgb(Convert.ToInt32("78FFFFFF", 16));
                Program.mMeter.richTextBox1.AppendText("km/h  ");
                Program.mMeter.richTextBox1.SelectionFont = rpmNumeralsFont;
                Program.mMeter.richTextBox1.SelectionColor = Color.FromArgb(Convert.ToInt32(ColData[Gear-1], 16));
                Program.mMeter.richTextBox1.AppendText(Gear.ToString() + "  ");
                // When checkBox1 is checked, the running total stopwatch is left off the meter.
                if (!Program.mFrm.checkBox1.Checked)
                {
                    Program.mMeter.richTextBox1.SelectionFont = rpmNumeralsFont;
                    Program.mMeter.richTextBox1.SelectionColor = Color.FromArgb(Convert.ToInt32("78FFFFFF", 16));
                    Program.mMeter.richTextBox1.AppendText(tTotalTime.Substring(0, 11) + "  ");
                }
                SendMessage(Program.mMeter.richTextBox1.Handle, WM_SETREDRAW, 1, 0);
                Program.mMeter.Refresh();
                Program.mMeter.Invalidate();
            }
            // Characters 7 and 8 give the lap text with any leading space, e.g. " 3", and
            // characters 12 to 17 give the on-screen time text. Because && binds tighter than ||,
            // the branch below runs when the lap text differs from the last one, or when the time
            // text changed while the lap parses below 2.
            tLapCount = Convert.ToChar(ReadText[7]) + Convert.ToChar(ReadText[8]).ToString();
            //画面上のタイム表示部分
            tSector = Convert.ToChar(ReadText[12]).ToString() + Convert.ToChar(ReadText[13]) + Convert.ToChar(ReadText[14]) + Convert.ToChar(ReadText[15]) + Convert.ToChar(ReadText[16]) + Convert.ToChar(ReadText[17]);
            //周回が変わった時の処理
            if (tLapCount != sLapCount || tSector != sLapTime && int.TryParse(tLapCount, out int nLap) && nLap < 2)
            {
                //毎周のタイム取得と初期化
                sLapTime = tSector;
                // The lap time is captured before its stopwatch restarts, so the lap just completed
                // is measured up to this tick. The total stopwatch restarts only when counting starts.
                string stxtTime = swTime.Elapsed.ToString();
                // The lap stopwatch restarts for the next lap, and swTotal.Start resumes the total
                // if a start wait had stopped it.
                swTime.Reset();
                swTime.Start();
                swTotal.Start();
                //フォント
                Font txtFont = new Font(richTextBox1.Font.FontFamily, 22, FontStyle.Bold);
                Font postFont = new Font(richTextBox1.Font.FontFamily, 18, FontStyle.Bold);
                Font leftFont = new Font(richTextBox1.Font.FontFamily, 14, FontStyle.Bold);
                //計測開始時
                if (sLapCount == "disable")
                {
                    // sLapCount is "disable" only after DataClear, so the first lap change
                    // afterwards only arms counting: the total restarts, "CountStart!" is shown
                    // and no lap is recorded. tPosiCount is still empty here, so the header begins
                    // " / Lap:-".
                    swTotal.Restart();
                    richTextBox1.Clear();
                    richTextBox1.AppendText(tPosiCount + " / Lap:- / Pos:-\r\n");
                    richTextBox1.SelectionFont = txtFont;
                    richTextBox1.SelectionColor = Color.FromArgb(Convert.ToInt32("78006600", 16));
                    richTextBox1.AppendText("CountStart!");
                    sLapCount = tLapCount;
                    return;
                }
                //0周目は記録しない
                if (tLapCount == " 0")
                {
                    // Lap zero updates sLapCount, so the move to lap 1 counts as a change, but
                    // nothing is recorded.
                    sLapCount = " 0";
                    return;
                }
                // Characters 0 to 5, 11 and 18 to 23 supply the header text, the position and the
                // lap condition.
                tPosiCount = Convert.ToChar(ReadText[0]).ToString() + Convert.ToChar(ReadText[1]) + Convert.ToChar(ReadText[2]) + Convert.ToChar(ReadText[3]) + Convert.ToChar(ReadText[4]) + Convert.ToChar(ReadText[5]);
                tPosi = Convert.ToChar(ReadText[11]).ToString();
                tAroundCount = Convert.ToChar(ReadText[18]).ToString() + Convert.ToChar(ReadText[19]) + Convert.ToChar(ReadText[20]) + Convert.ToChar(ReadText[21])+ Convert.ToChar(ReadText[22]) + Convert.ToChar(ReadText[23]);
                if (tAroundCount == "RECORD")
                {
                    // Six spaces act as the "no condition" value throughout: the display, grid,
                    // best-lap label and sound choice all compare against it. A RECORD read from
                    // the screen is blanked here and set again only by the best-lap test below.
                    tAroundCount = "      ";
                }
                //Pitに入った次の周はPITWORKと表示する
                if (PitCondition)
                {
                    // Trimming first means a blank condition becomes exactly "PITWORK", the text
                    // the sound check matches; clearing PitCondition marks only one lap.
                    tAroundCount = tAroundCount.Trim() + "PITWORK";
                    PitCondition = false;
                }
                //ラップタイムを秒に変換
                // Stopwatch text has the form "hh:mm:ss.fffffff". For example, "00:01:23.4567890"
                // becomes 0*3600 + 1*60 + 23.456789 = 83.456789 seconds.
                string[] tTimeParts = stxtTime.Split(':');
                double nHour = double.Parse(tTimeParts[0]);
                double nMin = double.Parse(tTimeParts[1]);
                double nSec = double.Parse(tTimeParts[2]);
                double nTime = (nHour * 3600) + (nMin * 60) + nSec;
                tSector = nTime.ToString();
                TotalRecord += nTime;
                // Capping just below 360000 seconds (100 hours) keeps the hour part to two digits
                // in the total-time displays.
                if (TotalRecord >= 360000)
                {
                    TotalRecord = 359999.99;
                }
                double tRecord = TotalRecord;
                // Splits the total into hours, minutes and seconds: 3723.5 gives 1, 2 and 3.5,
                // shown as "01:02:03.50".
                double tRecHour = Math.Floor(tRecord / 3600);
                tRecord = tRecord - (tRecHour * 3600);
                double tRecMin = Math.Floor(tRecord / 60);
                double tRecS = tRecord - (tRecMin * 60);
                //小数点以下を2桁に揃える
                if (tSector.IndexOf(".") != -1)
                {
                    // The fraction is cut to two digits, not rounded: "83.456789" becomes "83.45",
                    // the appended "0" pads "83.4" to "83.40", and a whole "83" becomes "83.00".
                    string[] TimeS = tSector.Split('.');
                    string tTSec = TimeS[0];
                    string tTMSec = (TimeS[1] + "0").Substring(0, 2);
                    tSector = tTSec + "." + tTMSec;
                }
                else
                {
                    tSector = tSector + ".00";
                }
                bool best = false;
                // sBestLap starts at "999.99", so the first recorded lap below that becomes the
                // best. The best flag, which drives the red history line and the record sound, is
                // set only from lap 2 on.
                if (double.Parse(tSector) < double.Parse(sBestLap))
                {
                    sBestLap = tSector;
                    if (int.TryParse(tLapCount, out nLap) && nLap > 1)
                    {
                        best = true;	//ベストラップ切り替えでTrue
                    }
                    //ベストラップ時にRECORDと表示できるようにしたもの
                    if (tAroundCount == "      " && int.TryParse(tLapCount, out nLap) && nLap > 1)
                    {
                        tAroundCount = "RECORD";
                    }
                }
                richTextBox1.Clear();
                richTextBox1.AppendText(tPosiCount
                    + "  Lap:" + tLapCount
                    + "  Pos:" + tPosi
                    + "  [" + String.Format("{0,2:00}", Convert.ToInt32(tRecHour)) + ":"
                    + String.Format("{0,2:00}", Convert.ToInt32(tRecMin)) + ":"
                    + String.Format("{0,5:00.00}", tRecS) + "]\r\n");
                // A lap with no condition shows only its time, in the larger font; otherwise the
                // time and the red condition share the smaller font.
                if (tAroundCount == "      ")
                {
                    richTextBox1.SelectionFont = txtFont;
                    richTextBox1.SelectionColor = Color.FromArgb(Convert.ToInt32("78006600", 16));
                    richTextBox1.AppendText("     " + tSector);
                }
                else
                {
                    richTextBox1.SelectionFont = postFont;
                    richTextBox1.SelectionColor = Color.FromArgb(Convert.ToInt32("78006600", 16));
                    richTextBox1.AppendText(tSector + " ");
                    richTextBox1.SelectionFont = postFont;
                    richTextBox1.SelectionColor = Color.FromArgb(Convert.ToInt32("78CC0000", 16));
                    richTextBox1.AppendText(tAroundCount);
                }
                // Rows are inserted at index 0, so the newest lap is at the top; the values follow
                // the column order Lap, Time, Condition, Pos.
                dataGridView1.Rows.Insert(0, tLapCount, tSector, tAroundCount, tPosi);
                //Infoの表示
                Program.mInfo.richTextBox1.Clear();
                Font InfoLap = new Font(Program.mInfo.richTextBox1.Font.FontFamily, 36, FontStyle.Bold);
                Font InfoTime = new Font(Program.mInfo.richTextBox1.Font.FontFamily, 20, FontStyle.Bold);
                Font InfoTotalTime = new Font(Program.mInfo.richTextBox1.Font.FontFamily, 14, FontStyle.Bold);
                Program.mInfo.richTextBox1.SelectionFont = InfoLap;
                Program.mInfo.richTextBox1.SelectionColor = Color.FromArgb(Convert.ToInt32("78FFCC00", 16));
                Program.mInfo.richTextBox1.AppendText("L:" + tLapCount.Trim() + "\r\n");
                Program.mInfo.richTextBox1.SelectionFont = InfoLap;
                Program.mInfo.richTextBox1.SelectionColor = Color.FromArgb(Convert.ToInt32("783366cc", 16));
                // Times of six or more characters are cut to five, so "103.45" shows as "103.4"
                // while "83.45" shows whole.
                if (tSector.Trim().Length >= 6)
                {
                    Program.mInfo.richTextBox1.AppendText(tSector.Substring(0, 5) + "\r\n");
                }
                else
                {
                    Program.mInfo.richTextBox1.AppendText(tSector.Trim() + "\r\n");
                }
                Program.mInfo.richTextBox1.SelectionFont = InfoTime;
                Program.mInfo.richTextBox1.SelectionColor = Color.FromArgb(Convert.ToInt32("78FFFFFF", 16));
                if (sBestLap.Trim().Length >= 6)
                {
                    Program.mInfo.richTextBox1.AppendText(sBestLap.Substring(0, 5) + "\r\n");
                }
                else
                {
                    Program.mInfo.richTextBox1.AppendText(sBestLap.Trim() + "\r\n");
                }
                Program.mInfo.richTextBox1.SelectionFont = InfoTotalTime;
                Program.mInfo.richTextBox1.SelectionColor = Color.FromArgb(Convert.ToInt32("78FFFFFF", 16));
                Program.mInfo.richTextBox1.AppendText(String.Format("{0,2:00}", Convert.ToInt32(tRecHour)) + ":"
                    + String.Format("{0,2:00}", Convert.ToInt32(tRecMin)) + ":"
                    + String.Format("{0,5:00.00}", tRecS) + "\r\n");
                //ラップの状態
                Program.mInfo.richTextBox1.SelectionFont = InfoTime;
                Program.mInfo.richTextBox1.SelectionColor = Color.FromArgb(Convert.ToInt32("78CC0000", 16));
                Program.mInfo.richTextBox1.AppendText(tAroundCount.Trim() + "\r\n");
                //Infoのラップ情報履歴
                for (i = 0; i < 5; i++)
                {
                    // Copying from the end backwards moves each entry down one slot without
                    // overwriting any that is not yet copied; the old index 4 lands in index 5,
                    // which is not shown.
                    LapStock[5 - i] = LapStock[4 - i];
                    LapStockC[5 - i] = LapStockC[4 - i];
                }
                if (tPosi.Trim() != "")
                {
                    // When the position is blank, the P part is left out, e.g. "L3 83.45" instead
                    // of "P2 L3 83.45".
                    LapStock[0] =  "P" + tPosi.Trim() + " L"+ tLapCount.Trim() + " " + tSector.Trim();
                }
                else
                {
                    LapStock[0] =  "L" + tLapCount.Trim() + " " + tSector.Trim();
                }
                // The newest entry is white, or red when it set a new best lap; older entries keep
                // the colors they were given.
                LapStockC[0] = "78FFFFFF";
                if (best)
                {
                    LapStockC[0] = "78CC0000";
                }
                // Only indices 0 to 4 are printed; slots not yet filled print as empty lines.
                for (i = 0; i < 5; i++)
                {
                    Program.mInfo.richTextBox1.SelectionFont = InfoTotalTime;
                    Program.mInfo.richTextBox1.SelectionColor = Color.FromArgb(Convert.ToInt32(LapStockC[i], 16));
                    Program.mInfo.richTextBox1.AppendText(LapStock[i] + "\r\n");
                }
                //音は各自で設置するなり…
                if (best)
                {
                    // Sounds are chosen in priority order: a new best, then a pit lap, then a
                    // non-blank condition that differs from the previous lap's, so a condition
                    // repeated on consecutive laps plays only once. Files are given by relative
                    // name.
                    PlaySound("record.wav", IntPtr.Zero, SND_FILENAME | SND_ASYNC);
                }
                else if (tAroundCount == "PITWORK")
                {
                    PlaySound("pitwork.wav", IntPtr.Zero, SND_FILENAME | SND_ASYNC);
                }
                else if (tAroundCount != "      " && sLapCondition != tAroundCount)
                {
                    PlaySound("badstatus.wav", IntPtr.Zero, SND_FILENAME | SND_ASYNC);
                }
                //ここまで
                sLapCondition = tAroundCount;	//前周の状態保存用
                sLapCount = tLapCount;
            }
            
        }
        //Clearボタン（ラップタイマーが初期化される）
        private void button4_Click(object sender, EventArgs e)
        {
            // Clears only the display and lap state; the stopwatches keep running. RaceStatus
            // becomes false, so the meter stops updating until a free-practice start or the end of
            // a start wait sets it again, and the next lap change takes the CountStart path.
            DataClear();
        }
        //起動時にInfoとMeterを表示
        private void Form1_Load(object sender, EventArgs e)
        {
            // Shows both overlays, then reapplies the saved border choice. hide_window is bound to
            // button1's text, so a saved value equal to the borderless label restores borderless
            // overlays with black as the transparency key.
            Program.mInfo.Show();
            Program.mMeter.Show();
            SubWindowStatus = true;

            if (Properties.Settings.Default.hide_window=="Info&&meter枠実体化")
            {
                button1.Text = "Info&&meter枠実体化";
                Program.mInfo.TransparencyKey = Color.Black;
                Program.mInfo.FormBorderStyle = FormBorderStyle.None;
                Program.mMeter.TransparencyKey = Color.Black;
                Program.mMeter.FormBorderStyle = FormBorderStyle.None;
            }
            timer1.Enabled = true;
        }
        //Info&Meter枠の透明化切り替えボタン
        private void button1_Click(object sender, EventArgs e)
        {
            // The overlay's border style sets the direction: borderless goes back to a fixed
            // border with a YellowGreen key; otherwise the border is removed and black becomes
            // transparent. Changing button1.Text updates hide_window through its binding.
            if (Program.mInfo.FormBorderStyle == FormBorderStyle.None)
            {
                button1.Text = "Info&&meter枠透明化";
                Program.mInfo.TransparencyKey = Color.YellowGreen;
                Program.mInfo.FormBorderStyle = FormBorderStyle.FixedSingle;
                Program.mMeter.TransparencyKey = Color.YellowGreen;
                Program.mMeter.FormBorderStyle = FormBorderStyle.FixedSingle;
            }
            else
            {
                button1.Text = "Info&&meter枠実体化";
                Program.mInfo.TransparencyKey = Color.Black;
                Program.mInfo.FormBorderStyle = FormBorderStyle.None;
                Program.mMeter.TransparencyKey = Color.Black;
                Program.mMeter.FormBorderStyle = FormBorderStyle.None;
            }
        }
        //設定の保存
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saves settings, including hide_window and the window location LC_Location, both
            // bound with OnPropertyChanged in the designer.
            Properties.Settings.Default.Save();
        }
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            Properties.Settings.Default.Save();
        }
        #endregion
        //表示と記録の初期化
        private void DataClear()
        {
            // Resets lap state and draws placeholder text; the stopwatches are left to the
            // callers, which stop, reset or start them around this call.
            richTextBox1.Clear();
            dataGridView1.Rows.Clear();
            Program.mInfo.richTextBox1.Clear();
            Program.mMeter.richTextBox1.Clear();
            sLapCount = "disable";
            sLapTime = "disable";
            TotalRecord = 0;
            sBestLap = "999.99";
            PitIn = false;		//Pitに入った事を示すための変数
            PitCondition = false;	//次の周回でPitConditionにする変数
            // With RaceStatus false, timer1_Tick skips pit detection, the counter save and meter
            // updates until timing restarts.
            RaceStatus = false;
            int i;
            // Only the five shown history slots are blanked; LapStockC keeps its colors.
            for (i = 0; i < 5; i++)
            {
                LapStock[i] = "";
            }
            // The Info placeholders use the same fonts and colors as a recorded lap, so the layout
            // matches before the first lap.
            Font InfoLap = new Font(Program.mInfo.richTextBox1.Font.FontFamily, 36, FontStyle.Bold);
            Font InfoTime = new Font(Program.mInfo.richTextBox1.Font.FontFamily, 20, FontStyle.Bold);
            Font InfoTotalTime = new Font(Program.mInfo.richTextBox1.Font.FontFamily, 14, FontStyle.Bold);
            Program.mInfo.richTextBox1.SelectionFont = InfoLap;
            Program.mInfo.richTextBox1.SelectionColor = Color.FromArgb(Convert.ToInt32("78FFCC00", 16));
            Program.mInfo.richTextBox1.AppendText("L:-\r\n");
            Program.mInfo.richTextBox1.SelectionFont = InfoLap;
            Program.mInfo.richTextBox1.SelectionColor = Color.FromArgb(Convert.ToInt32("783366cc", 16));
            Program.mInfo.richTextBox1.AppendText("--.--\r\n");
            Program.mInfo.richTextBox1.SelectionFont = InfoTime;
            Program.mInfo.richTextBox1.SelectionColor = Color.FromArgb(Convert.ToInt32("78FFFFFF", 16));
            Program.mInfo.richTextBox1.AppendText("--.--\r\n");
            Program.mInfo.richTextBox1.SelectionFont = InfoTotalTime;
            Program.mInfo.richTextBox1.SelectionColor = Color.FromArgb(Convert.ToInt32("78FFFFFF", 16));
            Program.mInfo.richTextBox1.AppendText("--:--:--.--\r\n");
            Program.mInfo.richTextBox1.SelectionFont = InfoTime;
            Program.mInfo.richTextBox1.SelectionColor = Color.FromArgb(Convert.ToInt32("783366ff", 16));
            Program.mInfo.richTextBox1.AppendText("START!\r\n");
            //MeterのDataClear
            Font rpmFont = new Font(Program.mMeter.richTextBox1.Font.FontFamily, 14, FontStyle.Bold);
            Font rpmNumeralsFont = new Font(Program.mMeter.richTextBox1.Font.FontFamily, 24, FontStyle.Bold);
            // The Meter placeholders follow the live layout (rpm, speed, gear and total time) with
            // dashes in place of values.
            Program.mMeter.richTextBox1.SelectionFont = rpmNumeralsFont;
            Program.mMeter.richTextBox1.SelectionColor = Color.FromArgb(Convert.ToInt32("780000FF", 16));
            Program.mMeter.richTextBox1.AppendText("    -");
            Program.mMeter.richTextBox1.SelectionFont = rpmFont;
            Program.mMeter.richTextBox1.SelectionColor = Color.FromArgb(Convert.ToInt32("78FFFFFF", 16));
            Program.mMeter.richTextBox1.AppendText("rpm ");
            Program.mMeter.richTextBox1.SelectionFont = rpmNumeralsFont;
            Program.mMeter.richTextBox1.SelectionColor = Color.FromArgb(Convert.ToInt32("780000FF", 16));
            Program.mMeter.richTextBox1.AppendText("  -");
            Program.mMeter.richTextBox1.SelectionFont = rpmFont;
            Program.mMeter.richTextBox1.SelectionColor = Color.FromArgb(Convert.ToInt32("78FFFFFF", 16));
            Program.mMeter.richTextBox1.AppendText("km/h  ");
            Program.mMeter.richTextBox1.SelectionFont = rpmNumeralsFont;
            Program.mMeter.richTextBox1.SelectionColor = Color.FromArgb(Convert.ToInt32("780000FF", 16));
            Program.mMeter.richTextBox1.AppendText("-  ");
            Program.mMeter.richTextBox1.SelectionFont = rpmNumeralsFont;
            Program.mMeter.richTextBox1.SelectionColor = Color.FromArgb(Convert.ToInt32("78FFFFFF", 16));
            Program.mMeter.richTextBox1.AppendText("--:--:--.--  ");
        }
        //タイム非表示チェック
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {

        }
        private void label1_Click(object sender, EventArgs e)
        {

        }
        //背景色変更ダイアログ
        private void button2_Click(object sender, EventArgs e)
        {
            // The dialog starts from the Info background, and the chosen color goes to both
            // overlays. Picking black while they are borderless makes the background transparent,
            // since that mode uses black as the transparency key.
            ColorDialog cDlg = new ColorDialog();
            cDlg.Color = Program.mInfo.richTextBox1.BackColor;
            cDlg.AllowFullOpen = true;
            cDlg.SolidColorOnly = false;
            if (cDlg.ShowDialog() == DialogResult.OK)
            {
                Program.mInfo.richTextBox1.BackColor = cDlg.Color;
                Program.mMeter.richTextBox1.BackColor = cDlg.Color;
            }
        }
        //Info＋meterの最前面固定
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            // Both overlays follow checkBox3. The designer starts it checked, but this handler
            // runs only when the state changes.
            Program.mInfo.TopMost = Program.mFrm.checkBox3.Checked;
            Program.mMeter.TopMost = Program.mFrm.checkBox3.Checked;
        }
    }
}
