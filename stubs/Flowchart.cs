// Stand-ins for the Flowchart host and its libraries.
using BelvetixRobot.Rcb4;
using Extensions.Collections;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Flowchart.Activity
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            var palette = (IActivity)Assembly.LoadFrom(args[0]).CreateInstance(args[1]);
            Console.WriteLine($"{palette.Group}/{palette.BaseName}: {palette.Description}");
            var activity = (ActivityBase)palette.Clone();
            activity.MyCanvas = new Canvas { DataPack = new Rcb4 { ComPort = File.Open(args[2], FileMode.Open) } };
            ((IActivity)activity).ShowDialog();
            activity.Run();
            Console.WriteLine(activity.Hint);
        }
    }

    public interface IActivity : ICloneable
    {
        int ImageIndex { get; set; }
        Guid GUID { get; set; }
        string Path { get; set; }
        Point Location { get; set; }
        Size Size { get; set; }
        StringList ProgramCode { get; set; }
        string Hint { get; set; }
        string Description { get; }
        string Group { get; }
        string BaseName { get; }
        DialogResult ShowDialog();
    }

    public class ActivityBase
    {
        public int ImageIndex { get; set; }
        public Guid GUID { get; set; }
        public string Path { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public StringList ProgramCode { get; set; } = new StringList();
        public string Hint { get; set; }
        public bool Checked { get; set; }
        public Canvas MyCanvas { get; set; }

        public virtual ActivityBase Run() => null;
    }

    public class Canvas
    {
        public object DataPack { get; set; }
    }
}

namespace Extensions.Collections
{
    public class StringList : List<string>
    { }

    public class ByteList : List<byte>
    {
        public string CommaText
        {
            set { Clear(); AddRange(value.Split(',').Select(item => Convert.ToByte(item, 16))); }
        }

        public byte[] Bytes => ToArray();
    }
}

namespace BelvetixRobot.Rcb4
{
    public class Rcb4
    {
        public Stream ComPort { get; set; }
    }

    public static class Command
    {
        public static bool Synchronize(Stream port, byte[] command, ref byte[] response)
        {
            port.Write(command, 0, command.Length);
            port.Flush();
            return port.Read(response, 0, response.Length) == response.Length;
        }
    }
}

namespace BelvetixRobot.Rcb4.Dialogs
{
    public class CalibrateADDialog : Form
    {
        public Rcb4 Rcb4Settings { get; set; }
        public StringList ProgramCode { get; } = new StringList();
        public string Hint => string.Join(Environment.NewLine, ProgramCode);

        public CalibrateADDialog()
        {
            Text = "CalibrateAD";
            var box = new TextBox { Multiline = true, Dock = DockStyle.Fill };
            Controls.Add(box);
            Controls.Add(new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom });
            Load += (sender, e) => box.Lines = ProgramCode.ToArray();
            FormClosed += (sender, e) => { ProgramCode.Clear(); ProgramCode.AddRange(box.Lines.Where(line => line.Trim() != "")); };
        }
    }
}
