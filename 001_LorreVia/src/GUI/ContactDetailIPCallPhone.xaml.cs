/*
 * Shows a contact row's call button as either a voice-call or a video-call image, and swaps that
 * image between on and off artwork as the row is selected or deselected. IsVideoCall should be set
 * before ItemSelected is used, since it decides which image is hidden and which one is switched.
 */
using System.Windows;
using System.Windows.Controls;
using Braletor.SQLite.LorreVia;
using LorreVia.Tools;

namespace LorreVia.GUI
{
    /// <summary>
    /// Interaction logic for ContactDetailIPCallPhone.xaml
    /// </summary>
    public partial class ContactDetailIPCallPhone : UserControl
    {
        private bool _IsVideoCall;
        public bool IsVideoCall
        {
            get { return _IsVideoCall; }
            set
            {
                // Each setting hides the image of the other kind; no branch sets an image back to
                // Visible.
                _IsVideoCall = value;
                if (value)
                    imgIPCall.Visibility = System.Windows.Visibility.Hidden;
                else
                    imgVideoCall.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        public string PrinelioUser = "";

        public ContactDetailIPCallPhone()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the image of the current kind is switched; the hidden one is left untouched.
        /// </summary>
        public void ItemSelected(bool Selected)
        {
            if (Selected)
            {
                if (_IsVideoCall)
                    Library.switchImage(imgVideoCall, "b_mini_videocall_on.png");
                else
                    Library.switchImage(imgIPCall, "b_mini_call_on.png");
            }
            else
            {
                if (_IsVideoCall)
                    Library.switchImage(imgVideoCall, "b_mini_videocall_off.png");
                else
                    Library.switchImage(imgIPCall, "b_mini_call_off.png");
            }
        }
    }
}
