/*
 * User control for confirming one contact's phone number. It shows a name, a formatted number and
 * an editable area code, plus an image that toggles whether the number will be updated. FullName
 * and AreaCode read and write their controls directly. PhoneNumber and IsChecked keep a backing
 * field and refresh the display on every set. Clicking the image flips IsChecked, which swaps the
 * image and the message text and colour.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace LorreVia.GUI
{
    public partial class PhoneNumber2Confirm : System.Windows.Controls.UserControl
    {
        string _phoneNumber;
        bool _isChecked;

        public string FullName
        {
            get { return (string)lblFullName.Content; }
            set { lblFullName.Content = value; }
        }

        public string PhoneNumber
        {
            get { return _phoneNumber; }
            set
            {
                _phoneNumber = value;
                long dVal;
                // NumberStyles.None rejects signs, spaces and separators, so digitsOnly is true
                // only for plain digits; null, empty or too-long inputs fail the parse and fall
                // through to the raw display.
                bool digitsOnly = long.TryParse(_phoneNumber, NumberStyles.None, CultureInfo.InvariantCulture, out dVal);
                // Only all-digit values of lengths 8 and 7 are grouped, leading zeros kept. Every
                // other value is shown exactly as given.
                if (digitsOnly && _phoneNumber.Length == 8)
                {
                    // Example: "01234567" parses to 1234567 and prints as 01-23-45-67, the zero
                    // placeholders restoring the leading zero.
                    lblPhoneNumber.Content = string.Format("{0:00-00-00-00}", dVal);
                }
                else if (digitsOnly && _phoneNumber.Length == 7)
                {
                    // Example: "5551234" becomes 555-12-34.
                    lblPhoneNumber.Content = string.Format("{0:000-00-00}", dVal);
                }
                else
                {
                    lblPhoneNumber.Content = _phoneNumber;
                }
            }
        }

        public string AreaCode
        {
            get { return txtAreaCode.Text; }
            set { txtAreaCode.Text = value; }
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                if (_isChecked)
                {
                    Tools.Library.switchImage(imgDefault, "accept_check.png");
                    lblMessage.Content = "El número será actualizado.";
                    lblMessage.Foreground = System.Windows.Media.Brushes.Green;
                }
                else
                {
                    Tools.Library.switchImage(imgDefault, "non_default.png");
                    lblMessage.Content = "Sin Cambios";
                    lblMessage.Foreground = System.Windows.Media.Brushes.DarkGray;
                }
            }
        }

        public PhoneNumber2Confirm()
        {
            InitializeComponent();
        }

        private void imgDefault_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            IsChecked = !IsChecked;
        }
    }
}
