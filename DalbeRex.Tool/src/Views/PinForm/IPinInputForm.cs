/*
 * Disposable form contract that shows a modal dialog for a given pin.
 */
using System;
using System.Windows.Forms;

namespace DalbeRex.Tool.Views.PinForm
{
    internal interface IPinInputForm : IDisposable
    {
        DialogResult ShowFormDialog(string pin);
    }
}
