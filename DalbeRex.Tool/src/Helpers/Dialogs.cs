/*
 * Thin wrappers around MessageBox that fix the buttons and the icon for questions, information and
 * errors. The error variants first dump the exception to the log, then show either its message or
 * a caller-given text.
 */
using System;
using System.Windows.Forms;

namespace DalbeRex.Tool.Helpers
{
    static class Dialogs
    {
        public static DialogResult YesNoCancelMsg(string title, string msg)
        {
            return MessageBox.Show(msg, title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        public static DialogResult MsgInfo(string msg)
        {
            return MessageBox.Show(msg, "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static DialogResult MsgError(Exception ex)
        {
            // The dump happens before the modal box appears, so the exception is recorded while
            // the box is still open.
            Log.Dump(ex, "");
            return MessageBox.Show(ex.Message, "Wyjątek", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult MsgError(string title, string msg, Exception ex)
        {
            Log.Dump(ex, "");
            // The user sees msg rather than ex.Message, and the exception detail goes only to the
            // log.
            return MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }
}
