/*
 * Code-behind for a divider control whose constructor only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorreVia.GUI
{
    public partial class ContactDetailDivider : System.Windows.Controls.UserControl
    {
         public ContactDetailDivider()
        {
            InitializeComponent();
        }
     }
}
