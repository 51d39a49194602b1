/*
 * Tests Form1's controls and how they affect the two overlay windows. Each test starts through
 * Harness.Start with no emulator stub running. The tests click buttons or change properties, then
 * check the grid, the text written into Info and Meter, the overlays' border style, transparency
 * key and TopMost flag, and the saved hide_window setting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace LapCounter.Tests
{
    public class FormTests : Harness
    {
        /// <summary>
        /// Both overlays must be visible and match; the framed mode pairs FixedSingle with
        /// YellowGreen, and the borderless mode pairs None with Black.
        /// </summary>
        static void AssertOverlays(FormBorderStyle border, Color key)
        {
            foreach (Form f in new Form[] { Program.mInfo, Program.mMeter })
            {
                Assert.True(f.Visible);
                Assert.Equal(border, f.FormBorderStyle);
                Assert.Equal(key, f.TransparencyKey);
            }
        }

        [Fact]
        public void TickWithoutEmulatorAsksForIt()
        {
            Start();
            // Find searches only Form1's own controls, so this is Form1's box and not the
            // same-named box in Info or Meter.
            var counter = Find<RichTextBox>("richTextBox1");
            // Form1's live timer writes the text asynchronously, so messages are pumped for up to
            // 100 × 20 ms = 2 s until text appears.
            for (int i = 0; i < 100 && counter.Text == ""; i++)
            {
                System.Threading.Thread.Sleep(20);
                Application.DoEvents();
            }
            Assert.Equal("VurtuaNESを起動してください", counter.Text);
        }

        [Fact]
        public void DataClearEmptiesGridAndResetsOverlays()
        {
            Start();
            var grid = Find<DataGridView>("dataGridView1");
            // A row is added by hand so the clear button has something to remove.
            grid.Rows.Add("1", "30.00", "", "1");
            Find<Button>("button4").PerformClick();
            Assert.Equal(0, grid.Rows.Count);
            // After a clear, every field shows a placeholder and the status line reads START!.
            Assert.Equal(new[] { "L:-", "--.--", "--.--", "--:--:--.--", "START!", "" }, Program.mInfo.richTextBox1.Lines);
            Assert.Equal("    -rpm   -km/h  -  --:--:--.--  ", Program.mMeter.richTextBox1.Text);
        }

        [Fact]
        public void FrameButtonTogglesOverlaysAndSetting()
        {
            Start();
            AssertOverlays(FormBorderStyle.FixedSingle, Color.YellowGreen);
            // PerformClick does nothing unless the button can be selected, so the tab holding
            // button1 has to be showing.
            Find<TabControl>("tabControl1").SelectedIndex = 1;
            var button1 = Find<Button>("button1");
            button1.PerformClick();
            AssertOverlays(FormBorderStyle.None, Color.Black);
            // Each click flips both overlays and stores the new mode string in the setting.
            Assert.Equal(Borderless, Properties.Settings.Default.hide_window);
            button1.PerformClick();
            AssertOverlays(FormBorderStyle.FixedSingle, Color.YellowGreen);
            Assert.Equal(Framed, Properties.Settings.Default.hide_window);
        }

        [Fact]
        public void LoadWithSavedBorderlessModeOpensOverlaysBorderless()
        {
            // The saved setting is read during Load, so the overlays open borderless without any
            // click.
            Start(Borderless);
            AssertOverlays(FormBorderStyle.None, Color.Black);
            Assert.Equal(Borderless, Find<Button>("button1").Text);
        }

        [Fact]
        public void TopMostCheckBoxUnpinsBothOverlays()
        {
            Start();
            Assert.True(Program.mInfo.TopMost && Program.mMeter.TopMost);
            // One checkbox controls TopMost on both overlays at once.
            Find<CheckBox>("checkBox3").Checked = false;
            Assert.False(Program.mInfo.TopMost || Program.mMeter.TopMost);
        }
    }
}
