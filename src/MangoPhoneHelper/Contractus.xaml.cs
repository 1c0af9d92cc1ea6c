/*
 * Page whose constructor only builds the elements its XAML declares.
 */
using Microsoft.Phone.Controls;

namespace MangoPhoneHelper
{
    public partial class Contractus : PhoneApplicationPage
    {
        public Contractus()
        {
            InitializeComponent();
        }
    }
}
