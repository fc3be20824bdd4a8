/*
 * Dialog window with no logic beyond its XAML layout; the accept button's click handler simply
 * closes it.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorreVia.GUI.Forms
{
    /// <summary>
    /// Interaction logic for WhatsNew.xaml
    /// </summary>
    public partial class WhatsNew : System.Windows.Window
    {
        public WhatsNew()
        {
            InitializeComponent();
        }

        private void btnAccept_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
