/*
 * A small window shown for an incoming call. Callers set CallerName to fill the name text and
 * assign Call, and clicking the reject image rejects that call and closes the window.
 */
using LorreVia.Tools;
using ZenveVel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LorreVia.GUI.Forms
{
    /// <summary>
    /// Interaction logic for IncomingCallCorner.xaml
    /// </summary>
    public partial class IncomingCallCorner : Window
    {
        public PrinelioCall Call;

        public string CallerName
        {
            set
            {
                this.txtName.Text = value;
            }
        }

        public IncomingCallCorner()
        {
            InitializeComponent();
            
        }



        private void imgReject_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Call must be assigned before the user clicks, because it is used here without a
            // check.
            Call.reject();
            this.Close();
        }
    }
}
