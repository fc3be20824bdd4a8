/*
 * Opens with the version text filled in, and closes itself when accepted.
 */
using System.Windows;
using LorreVia.Tools;

namespace LorreVia.GUI.Forms
{
    /// <summary>
    /// Shows the program's version.
    /// </summary>
    public partial class About : Window
    {
        public About()
        {
            InitializeComponent();
            // Set once, when the window is built.
            txtVersion.Text = "LorreVia " + GlobalProperties.AppVersionString;
        }

        private void btnAccept_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
