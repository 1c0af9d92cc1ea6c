/*
 * Page with no behaviour beyond building its XAML-declared elements.
 */
using Microsoft.Phone.Controls;

namespace MangoPhoneHelper
{
    public partial class Aboutus : PhoneApplicationPage
    {
        public Aboutus()
        {
            InitializeComponent();
        }
    }
}
