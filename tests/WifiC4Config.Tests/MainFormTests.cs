/*
 * Drives MainForm end to end: the grid starts with one row per dictionary id, and the Read button
 * fills the value column from the simulated device.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WifiC4Config.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void ReadButton_FillsTheGridFromTheDevice()
        {
            TestDevice.Write("5006=32 30 32 36 2D 30 31 2D 30 32 20 30 33 3A 30 34 3A 30 35", "5016=01");
            using (var form = new MainForm())
            {
                form.Show();
                var grid = (DataGridView)form.Controls.Find("grid", true).Single();
                Assert.Equal(new object[] { (short)5006, (short)5016 }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                ((Button)form.Controls.Find("btnRead", true).Single()).PerformClick();
                // The read completes asynchronously, so the loop pumps window messages until the
                // last row has a value or 5 seconds pass.
                var watch = Stopwatch.StartNew();
                while (grid.Rows[1].Cells[2].Value == null && watch.ElapsedMilliseconds < 5000)
                {
                    Application.DoEvents();
                }
                Assert.Equal("2026-01-02 03:04:05", grid.Rows[0].Cells[2].Value);
                Assert.Equal("1", grid.Rows[1].Cells[2].Value);
                form.Close();
            }
        }
    }
}
