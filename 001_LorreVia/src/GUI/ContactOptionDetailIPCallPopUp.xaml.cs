/*
 * Code-behind for a pop-up user control, with no logic beyond the constructor loading the layout
 * defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorreVia.GUI
{
    /// <summary>
    /// Interaction logic for ContactOptionDetailIPCallPopUp.xaml
    /// </summary>
    public partial class ContactOptionDetailIPCallPopUp : System.Windows.Controls.UserControl
    {
        public ContactOptionDetailIPCallPopUp()
        {
            InitializeComponent();
        }
    }
}
