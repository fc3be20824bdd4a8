/*
 * Holds LogItem rows and reports which line's account the user clicks, through AccountSelected.
 */
using System.Windows.Controls;
using System.Windows.Input;
using Braletor.SQLite.LorreVia;

namespace LorreVia.GUI
{
    /// <summary>
    /// The drop-down list of lines under the line status.
    /// </summary>
    public partial class LogMenu : UserControl
    {
        public delegate void AccountSelectedHandler(SIPAccount account);
        public event AccountSelectedHandler AccountSelected;

        public LogMenu()
        {
            InitializeComponent();
        }

        public void Clear()
        {
            spItems.Children.Clear();
        }

        public void AddItem(LogItem item)
        {
            // Each item gets its click handler here, so items must be added through AddItem rather
            // than through GetAll to raise AccountSelected.
            item.MouseLeftButtonUp += new MouseButtonEventHandler(item_MouseLeftButtonUp);
            spItems.Children.Add(item);
        }

        public UIElementCollection GetAll()
        {
            return spItems.Children;
        }

        private void item_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Passes the item's account field as it was set by whoever built the item.
            AccountSelected((sender as LogItem).account);
        }
    }
}
