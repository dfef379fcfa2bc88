using BelvetixRobot.Rcb4;
using Flowchart.Activity;
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class CalibrateADTests
    {
        [Fact]
        public void PaletteDescriptionComesFromTheResource()
        {
            Assert.NotEmpty(new CalibrateAD.CalibrateAD().Description);
        }

        [Fact]
        public void RunSendsEachLineToTheBoard()
        {
            var board = new MemoryStream();
            // Each code line is comma-separated hex, so "0A,FF" and "10" give bytes 10, 255 and
            // 16, in line order.
            var activity = new CalibrateAD.CalibrateAD { MyCanvas = new Canvas { DataPack = new Rcb4 { ComPort = board } }, ProgramCode = { "0A,FF", "10" } };
            activity.Run();
            Assert.Equal(new byte[] { 10, 255, 16 }, board.ToArray());
        }

        [Fact]
        public void EditStoresTheTypedLinesOnOk()
        {
            IActivity activity = new CalibrateAD.CalibrateAD { MyCanvas = new Canvas() };
            // Idle fires once the modal dialog is pumping messages; indexes expect the text box
            // first and OK second, as CalibrateADDialog adds them.
            Application.Idle += (sender, e) =>
            {
                Application.OpenForms[0].Controls[0].Text = "1\n\n2";
                ((Button)Application.OpenForms[0].Controls[1]).PerformClick();
            };
            activity.ShowDialog();
            Assert.Equal(new[] { "1", "2" }, activity.ProgramCode);
            Assert.Equal("1" + Environment.NewLine + "2", activity.Hint);
        }
    }
}
