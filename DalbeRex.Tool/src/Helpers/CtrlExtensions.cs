/*
 * Extension helpers for WinForms controls: running a delegate on the control's UI thread, and
 * collapsing a TabControl's tab strip so that pages are switched only from code.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalbeRex.Tool.Helpers
{
    internal static class CtrlExtensions
    {
        public static void InvokeIfRequired(this Control c, Action<Control> action)
        {
            if (c.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the action, and an exception thrown by
                // the action surfaces in the caller.
                c.Invoke(new Action(() => action(c)));
            }
            else
                action(c);
        }

        public static void InvokeIfRequired(this Control c, Action action)
        {
            if (c.InvokeRequired)
                c.Invoke(new Action(() => action()));
            else
                action();
        }

        public static void HideTabHeaders(this TabControl tabControl)
        {
            tabControl.Appearance = TabAppearance.FlatButtons;
            // A 0×1 item size combined with Fixed sizing shrinks each tab header until it is
            // effectively invisible.
            tabControl.ItemSize = new Size(0, 1);
            tabControl.SizeMode = TabSizeMode.Fixed;
        }
    }
}
