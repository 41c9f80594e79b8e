using System;
using System.Windows.Forms;

namespace DalbeRex.Tool.Views.PinForm
{
    /// <summary>
    /// Closes with OK for the expected PIN and with Abort for any other.
    /// </summary>
    public partial class UFPinInput : Form, IPinInputForm
    {
        private string _pin;

        public UFPinInput()
        {
            InitializeComponent();
        }

        public DialogResult ShowFormDialog(string pin)
        {
            _pin = pin;
            return this.ShowDialog();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            DialogResult = textBoxPin.Text == _pin ? DialogResult.OK : DialogResult.Abort;
        }
    }
}
