/*
 * User control that only builds the elements its XAML declares.
 */
using System.Windows.Controls;

namespace MangoPhoneHelper
{
    public partial class SplashScreen : UserControl
    {
        public SplashScreen()
        {
            InitializeComponent();
        }
    }
}
