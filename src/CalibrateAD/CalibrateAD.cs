/*
 * Runs a flowchart step that sends a stored list of command lines, one after another, to the Rcb4
 * controller's port, and lets the user edit that list in a dialog. ShowDialog writes the inherited
 * ProgramCode list and Hint, and Run reads ProgramCode back. The explicit interface members
 * forward to the base class.
 */
using Extensions.Collections;
using Flowchart.Activity;
using BelvetixRobot.Rcb4;
using BelvetixRobot.Rcb4.Dialogs;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalibrateAD
{
    public class CalibrateAD : ActivityBase, IActivity
    {
        public CalibrateAD()
        { }

        public string Description => Properties.Resource.DescriptionText;
        public string Group =>  "Set";
        public string BaseName => "CalAD";
        /// <summary>
        /// The new instance copies none of this one's ProgramCode, Hint or position.
        /// </summary>
        public object Clone()
        {
            return new CalibrateAD();
        }

        public override ActivityBase Run()
        {
            // Checked stays true while lines are sent; nothing resets it if Synchronize throws.
            Checked = true;
            // If DataPack is not an Rcb4, the as-cast gives null and reading ComPort throws.
            var port = (MyCanvas.DataPack as Rcb4).ComPort;

            // レスポンスは特に見ないため、4bytesもあればいいだろう
            var response = new byte[4];
            // One ByteList is reused, and its Bytes are sent right after each CommaText
            // assignment.
            var commandBytes = new ByteList();
            // Lines go out in list order with one Synchronize call each; an empty ProgramCode
            // sends nothing.
            foreach (var item in ProgramCode)
            {
                commandBytes.CommaText = item;
                Command.Synchronize(port, commandBytes.Bytes, ref response);
            }
            Checked = false;
            return base.Run();
        }

        public DialogResult ShowDialog()
        {
            // The dialog edits its own list, so ProgramCode and Hint change only when the user
            // confirms with OK.
            var frm = new CalibrateADDialog();
            frm.Rcb4Settings = MyCanvas.DataPack as Rcb4;
            foreach (var item in ProgramCode)
            {
                frm.ProgramCode.Add(item);
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                ProgramCode.Clear();
                foreach (var item in frm.ProgramCode)
                {
                    ProgramCode.Add(item);
                }
                Hint = frm.Hint;
            }
            // Returns OK even when the dialog was cancelled.
            return DialogResult.OK;
        }

        #region インターフェースの実装
        int IActivity.ImageIndex
        {
            get
            {
                return base.ImageIndex;
            }
            set
            {
                base.ImageIndex = value;
            }
        }
        Guid IActivity.GUID
        {
            get
            {
                return base.GUID;
            }
            set
            {
                base.GUID = value;
            }
        }

        string IActivity.Path
        {
            get
            {
                return base.Path;
            }
            set
            {
                base.Path = value;
            }
        }

        Point IActivity.Location
        {
            get
            {
                return base.Location;
            }
            set
            {
                base.Location = value;
            }
        }

        Size IActivity.Size
        {
            get
            {
                return base.Size;
            }
            set
            {
                base.Size = value;
            }
        }

        StringList IActivity.ProgramCode
        { 
            get
            {
                return base.ProgramCode;
            }
            set
            {
                base.ProgramCode = value;
            }
        }

        string IActivity.Hint
        {
            get
            {
                return base.Hint;
            }
            set
            {
                base.Hint = value;
            }
        }
        #endregion
    }
}
