/*
 * Edits one phone entry of a contact through a type label, a digits-only number box, and plus and
 * minus images. The plus and minus images raise AddPhoneItem and RemovePhoneItem with the control
 * itself, so the owning form decides which row to add after or remove. CanErase decides whether
 * the minus image is shown. The number box selects all of its text when it gains focus, on double
 * click, and on the first click into it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Braletor.SQLite.LorreVia;

namespace LorreVia.GUI
{
    /// <summary>
    /// Interaction logic for EditContactPhone.xaml
    /// </summary>
    public partial class EditContactPhone : UserControl
    {
        /// <summary>
        /// Backing field for CanErase; the constructor sets it through the property so that
        /// imgMinus visibility follows it.
        /// </summary>
        private bool _canErase = false;
        /// <summary>
        /// Write-only: 1 shows "Celular", and any other value, such as 0 or 2, shows "Fijo".
        /// </summary>
        public int Type
        {
            set
            {
                if (value == 1)
                {
                    txtType.Text = "Celular"; 
                }
                else
                    txtType.Text = "Fijo";
            }
        }
        public string PhoneNumber
        
        {
            get
            {
                // Underscores are dropped, so "555_1234" comes back as "5551234".
                return txtMobileNumber.Text.Replace("_", "");
            }
            set
            {
                
            }
        }

        public delegate void AddPhoneHandler(EditContactPhone sender);
        public event AddPhoneHandler AddPhoneItem;

        public delegate void RemovePhoneHandler(EditContactPhone sender);
        public event RemovePhoneHandler RemovePhoneItem;

        public bool CanErase { get
        {
            return _canErase;
        }
        
        set
        {
            _canErase = value;
            if (value == true)
                imgMinus.Visibility = Visibility.Visible;
            else
            imgMinus.Visibility = Visibility.Collapsed;
        }

        }
        /// <summary>
        /// A first row gets CanErase false, which collapses imgMinus, so that row offers no remove
        /// action.
        /// </summary>
        public EditContactPhone(bool IsFirst = false)
        {
            InitializeComponent();

            CanErase = !IsFirst;
        }

        private void imgMinus_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            RemovePhoneItem(this);
        }

        private void imgPlus_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            AddPhoneItem(this);
        }

        private void txtMobileNumber_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            const string allowed_characters = "0123456789";

            // Blocks any input that is not a single ASCII digit by marking the input handled.
            if (e.Text.Length != 1 || allowed_characters.IndexOf(e.Text[0]) == -1)
            { 
                e.Handled = true;
            }
        }
        private void SelectedTextClick(Object sender, MouseButtonEventArgs e)
        { TextBox txtBox = sender as TextBox; if (txtBox != null) txtBox.SelectAll(); }

        private void txtMobileNumber_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Null is passed for the event arguments because SelectedTextClick only uses the
            // sender.
            SelectedTextClick(sender, null);
        }

        private void txtMobileNumber_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            TextBox txtBox = sender as TextBox;
            if (txtBox != null) txtBox.SelectAll();
        }

        private void txtMobileNumber_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        { //http://msdn.microsoft.com/en-us/library/ms743705.aspx 
            // When the box is not yet focused, marking the click handled stops the mouse from
            // placing the caret, so the select-all done on focus survives.
            TextBox txtBox = sender as TextBox; 
            if (txtBox != null && !txtBox.IsKeyboardFocusWithin) 
            { e.Handled = true; txtBox.Focus(); } 
        }
    }
}
