using System.Windows;
using System.Windows.Controls;

namespace LorreVia.GUI
{
    /// <summary>
    /// The line status above the lists, with the call protection indicator.
    /// </summary>
    public partial class TopBar : UserControl
    {
        public delegate void LineChangedHandler();
        public event LineChangedHandler LineChanged;

        /// <summary>
        /// The tunnel setting: 1 shows calls as protected.
        /// </summary>
        public int ProtectCall
        {
            set { txtProtectCall.Visibility = value == 1 ? Visibility.Visible : Visibility.Hidden; }
        }

        public TopBar()
        {
            InitializeComponent();
        }

        private void ctrlLogStatus_LineChanged()
        {
            LineChanged();
        }
    }
}
