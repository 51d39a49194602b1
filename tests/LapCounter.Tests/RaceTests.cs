/*
 * Runs Form1's per-tick logic against the emulator stub. Each test feeds RAM writes, calls Tick,
 * then checks the lap grid, the counter box, Info and Meter. StartGrid leaves every test in a
 * running race at lap 0, position 8, so later feeds only add laps, pit stops or free-practice
 * events. Sleeps between ticks let real time pass, which makes lap times and the stopwatch differ
 * measurably.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LapCounter.Tests
{
    //Form1のタイマー処理を、代役のエミュレータのRAMで動かす
    public class RaceTests : Harness
    {
        /// <summary>
        /// The stopwatch just after a restart, with hundredths below 10 and two trailing spaces;
        /// the dot is escaped for Regex.
        /// </summary>
        const string Stopwatch = @"00:00:00\.0\d  ";

        //スタート待ち（0x2E = 194）から、スタートして0周目の表示まで
        void StartGrid()
        {
            StartRace();
            // The first Tick sees the start-wait value with a lap-0 row; clearing it on the next
            // Tick starts the race and the timing.
            Feed("0 2E C2", Row(0, 8, ""));
            Tick();
            Feed("0 2E 00");
            Tick();
        }

        static DataGridView Grid
        {
            get { return Find<DataGridView>("dataGridView1"); }
        }

        /// <summary>
        /// Returns the lap, condition and position columns, which are fixed; the time column varies
        /// with real time, so Time reads it separately.
        /// </summary>
        static string[] Cells(int row)
        {
            var r = Grid.Rows[row];
            return new[] { (string)r.Cells[0].Value, (string)r.Cells[2].Value, (string)r.Cells[3].Value };
        }

        static string Time(int row)
        {
            return (string)Grid.Rows[row].Cells[1].Value;
        }

        [Fact]
        public void StartWaitStopsAndClearsThenRaceStartRestartsTiming()
        {
            StartGrid();
            Feed("0 5A 01", Row(1, 5, "32.10"));
            Tick();
            Assert.Equal(1, Grid.Rows.Count);
            // The sleep gives the stopwatch time to run, so the later match near zero proves a
            // restart.
            Thread.Sleep(300);
            Feed("0 2E C2");
            Tick();
            // Start-wait clears the grid and Info right away.
            Assert.Equal(0, Grid.Rows.Count);
            Assert.Equal("L:-", Program.mInfo.richTextBox1.Lines[0]);
            // Meter shows its placeholder only on the Tick after the clear.
            Tick();
            Assert.Equal("    -rpm   -km/h  -  --:--:--.--  ", Program.mMeter.richTextBox1.Text);
            Feed("0 2E 00");
            Tick();
            // Leaving start-wait restarts the stopwatch at zero, in first gear.
            Assert.Matches("^    0rpm   0km/h  1  " + Stopwatch + "$", Program.mMeter.richTextBox1.Text);
        }

        [Fact]
        public void MeterShowsRpmSpeedGearAndStopwatchInColour()
        {
            StartGrid();
            // These writes are expected to read as 6000 rpm, 201 km/h and third gear.
            Feed("0 72 70 17", "0 75 80", "0 5A1 02");
            Tick();
            var meter = Program.mMeter.richTextBox1;
            Assert.Matches("^ 6000rpm 201km/h  3  " + Stopwatch + "$", meter.Text);
            //6000rpmは青から緑への帯（0x00FF80）、3速はColData[2]
            meter.Select(1, 1);
            Assert.Equal(Color.FromArgb(0x7800FF80), meter.SelectionColor);
            meter.Select(18, 1);
            Assert.Equal(Color.FromArgb(0x7800FF00), meter.SelectionColor);
            // With checkBox1 checked, the stopwatch is left off the meter line.
            Find<CheckBox>("checkBox1").Checked = true;
            Tick();
            Assert.Equal(" 6000rpm 201km/h  3  ", meter.Text);
        }

        [Fact]
        public void LapsFillGridCounterAndInfoAndMarkFasterLapRecord()
        {
            StartGrid();
            // The sleeps make lap 1 about 300 ms, lap 2 about 100 ms and lap 3 about 200 ms, so
            // lap 2 < lap 3 < lap 1.
            Thread.Sleep(300);
            Feed("0 5A 01", Row(1, 5, "32.10"));
            Tick();
            Thread.Sleep(100);
            Feed("0 5A 02", Row(2, 4, "28.44"));
            Tick();
            Thread.Sleep(200);
            Feed("0 5A 03", Row(3, 4, "33.00", "SPIN"));
            Tick();
            Assert.Equal(3, Grid.Rows.Count);
            // The newest lap is on top. Lap 2 is marked RECORD for beating lap 1, lap 3 shows its
            // SPIN condition, and lap 1 has nothing to beat.
            Assert.Equal(new[] { " 3", "SPIN  ", "4" }, Cells(0));
            Assert.Equal(new[] { " 2", "RECORD", "4" }, Cells(1));
            Assert.Equal(new[] { " 1", "      ", "5" }, Cells(2));
            string lap3 = Time(0), lap2 = Time(1), lap1 = Time(2);
            Assert.True(double.Parse(lap2) < double.Parse(lap3) && double.Parse(lap3) < double.Parse(lap1));
            var counter = Find<RichTextBox>("richTextBox1").Lines;
            Assert.Matches(@"^RACE    Lap: 3  Pos:4  \[00:00:00\.\d\d\]$", counter[0]);
            Assert.Equal(lap3 + " SPIN  ", counter[1]);
            var info = Program.mInfo.richTextBox1.Lines;
            // Info's lines are the lap count, the last lap, lap 2's time, the elapsed time, the
            // condition, and then one line per lap, newest first, with its position.
            Assert.Equal(new[] { "L:3", lap3, lap2 }, info.Take(3));
            Assert.Matches(@"^00:00:00\.\d\d$", info[3]);
            Assert.Equal(new[] { "SPIN", "P4 L3 " + lap3, "P4 L2 " + lap2, "P5 L1 " + lap1 }, info.Skip(4).Take(4));
            //Meterのストップウォッチは周回ごとに戻らず、スタートからの合計を示す
            Tick();
            // The sleeps add up to 300 + 100 + 200 = 600 ms since the start, so the total can't be
            // smaller.
            Assert.True(TimeSpan.Parse(Program.mMeter.richTextBox1.Text.Trim().Split(' ').Last()) >= TimeSpan.FromMilliseconds(600));
        }

        //周回数の欄が空白のままタイムが変わっても落ちず、周回として数えない
        [Fact]
        public void BlankLapFieldIsNotALapNumber()
        {
            StartGrid();
            // Writes spaces over characters 7-8 of the screen row (0x360 + 7), then a time over
            // characters 12-17 (0x36C).
            Feed("0 367 20 20");
            Tick();
            Feed("0 36C \"  5.00\"");
            Tick();
            // The row keeps the blank lap field as "  " and the position 8 from StartGrid.
            Assert.Equal(new[] { "  ", "      ", "8" }, Cells(0));
            Assert.Equal(1, Grid.Rows.Count);
        }

        [Fact]
        public void PitBlanksOverlaysUnlessKeptAndMarksNextLapPitwork()
        {
            StartGrid();
            Feed("0 5A 01", Row(1, 5, "32.10"));
            Tick();
            // While these bytes are set, both overlays are blanked.
            Feed("0 E4 11 00 00 11 00 00 11");
            Tick();
            Assert.Equal("", Program.mInfo.richTextBox1.Text);
            Assert.Equal("", Program.mMeter.richTextBox1.Text);
            Feed("0 E4 00 00 00 00 00 00 00", "0 5A 02", Row(2, 6, "40.02"));
            Tick();
            // The first lap after the pit is marked PITWORK in the grid and on Info's condition
            // line.
            Assert.Equal(new[] { " 2", "PITWORK", "6" }, Cells(0));
            Assert.Equal("PITWORK", Program.mInfo.richTextBox1.Lines[4]);
            // With checkBox2 checked, the overlays keep their text through the next pit.
            Find<CheckBox>("checkBox2").Checked = true;
            Feed("0 E4 11 00 00 11 00 00 11");
            Tick();
            Assert.Equal("L:2", Program.mInfo.richTextBox1.Lines[0]);
            Assert.NotEqual("", Program.mMeter.richTextBox1.Text);
        }

        [Fact]
        public void FreePracticeClearsLapsAndRestartsTiming()
        {
            StartGrid();
            Feed("0 5A 01", Row(1, 5, "32.10"));
            Tick();
            Thread.Sleep(300);
            // Free practice resets the laps and the timing on the same Tick, with no extra Tick
            // needed as in start-wait.
            Feed("0 6E FF");
            Tick();
            Assert.Equal(0, Grid.Rows.Count);
            Assert.Equal("L:-", Program.mInfo.richTextBox1.Lines[0]);
            Assert.Matches("^    0rpm   0km/h  1  " + Stopwatch + "$", Program.mMeter.richTextBox1.Text);
        }
    }
}
