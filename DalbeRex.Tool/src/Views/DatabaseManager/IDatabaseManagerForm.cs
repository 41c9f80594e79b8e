/*
 * Disposable form contract that shows the database manager as a modal dialog.
 */
using System;
using System.Windows.Forms;

namespace DalbeRex.Tool.Views.DatabaseManager
{
    interface IDatabaseManagerForm : IDisposable
    {
        DialogResult ShowFormDialog();
    }
}
