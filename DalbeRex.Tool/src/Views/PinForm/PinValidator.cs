using System.Windows.Forms;
using DalbeRex.Tool.Helpers;

namespace DalbeRex.Tool.Views.PinForm
{
    /// <summary>
    /// Guards the service functions with a PIN.
    /// </summary>
    internal static class PinValidator
    {
        private const string ServicePin = "7391";

        /// <summary>
        /// True only for the right PIN. A wrong PIN is refused, with a message when showMessage is
        /// set; cancelling refuses without one.
        /// </summary>
        public static bool Validate(bool showMessage)
        {
            DialogResult result;
            using (IPinInputForm form = new UFPinInput())
            {
                result = form.ShowFormDialog(ServicePin);
            }
            if (result == DialogResult.OK)
            {
                return true;
            }
            if (result == DialogResult.Abort && showMessage)
            {
                Dialogs.MsgInfo("Nieprawidłowy PIN");
            }
            return false;
        }
    }
}
