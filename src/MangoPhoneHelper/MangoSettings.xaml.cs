/*
 * Page with no code beyond building its XAML-declared content.
 */
using Microsoft.Phone.Controls;

namespace MangoPhoneHelper
{
    public partial class MangoSettings : PhoneApplicationPage
    {
        public MangoSettings()
        {
            InitializeComponent();
        }
    }
}
