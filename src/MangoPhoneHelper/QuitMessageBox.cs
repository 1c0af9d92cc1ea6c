/*
 * Shows an OK/Cancel message box, passing title as caption, and returns the choice.
 */
using System.Windows;

namespace MangoPhoneHelper
{
    public class QuitMessageBox
    {
        public static MessageBoxResult Show(string title, string message)
        {
            return MessageBox.Show(message, title, MessageBoxButton.OKCancel);
        }
    }
}
