using System;
using System.Windows;
using System.Windows.Controls;

namespace LorreVia.GUI
{
    /// <summary>
    /// The option buttons beside the lists: keypad, contacts, recent calls and favourites.
    /// </summary>
    public partial class LeftBar : UserControl
    {
        /// <summary>
        /// Numbered from 1, so an unset Option (0) is none of them.
        /// </summary>
        public enum Option
        {
            KEYPAD = 1,
            CONTACTS,
            RECENT,
            FAVORITE
        }

        public delegate void OptionClickHandler(Option o);
        public event OptionClickHandler OptionClick;

        /// <summary>
        /// True enables the bar and selects the keypad, which raises OptionClick(KEYPAD) unless it
        /// is already selected.
        /// </summary>
        public bool KeyPadOn
        {
            get { return IsEnabled; }
            set
            {
                IsEnabled = value;
                if (value)
                    rbKeyPad.IsChecked = true;
            }
        }

        public LeftBar()
        {
            InitializeComponent();
        }

        private void Option_Checked(object sender, RoutedEventArgs e)
        {
            OptionClick((Option)Enum.Parse(typeof(Option), (string)(sender as FrameworkElement).Tag));
        }
    }
}
