using System.Windows;
using System.Windows.Controls;

namespace LorreVia.GUI
{
    /// <summary>
    /// Interaction logic for DefaultPanel.xaml
    /// </summary>
    public partial class DefaultPanel : UserControl
    {
        /// <summary>
        /// Shows only the logo image declared in its XAML.
        /// </summary>
        public DefaultPanel()
        {
            InitializeComponent();
        }
    }
}
