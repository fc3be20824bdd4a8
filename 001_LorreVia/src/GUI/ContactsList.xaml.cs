using System.Windows;

using LorreVia.Tools;
using Braletor.SQLite.LorreVia;
using System.Windows.Controls;

namespace LorreVia.GUI
{
    public partial class ContactsList : UserControl
    {
        /// <summary>
        /// Empty placeholder control; the layout has no children, so only the generated
        /// InitializeComponent runs here.
        /// </summary>
        public ContactsList()
        {
            InitializeComponent();
        }
    }
}
