/*
 * Shows an IP-call button and a video-call button for a contact. The buttons behave according to
 * the contact's phone list. With exactly one phone, releasing a button calls that phone's user
 * directly. With more than one, pressing a button rebuilds a pop-up list with one
 * ContactDetailIPCallPhone entry per phone, and releasing the mouse on an entry places the call.
 * Button images switch between on and off around presses, and are reset whenever the pop-up
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using LorreVia.GUI;
using LorreVia.Tools;

namespace LorreVia.GUI
{
    /// <summary>
    /// Interaction logic for ContactDetailIPCall.xaml
    /// </summary>
    public partial class ContactDetailIPCall : UserControl
    {
        /// <summary>
        /// Set only when PrinelioPhones receives a list of exactly one phone; otherwise it keeps
        /// any earlier value, null at first.
        /// </summary>
        private string userName;
        public List<Braletor.SQLite.LorreVia.Phone> PrinelioPhones
        {
            get
            {
                return _PrinelioPhones;
            }
            set
            {
                _PrinelioPhones = value;
                // The value must not be null, because Count is read straight after the assignment.
                if (_PrinelioPhones.Count == 1)
                {
                    userName = _PrinelioPhones[0].prinelioUser;
                }
            }
        }
        /// <summary>
        /// Starts empty, so until the list is assigned neither button places a call nor fills the
        /// pop-up.
        /// </summary>
        private List<Braletor.SQLite.LorreVia.Phone> _PrinelioPhones = new List<Braletor.SQLite.LorreVia.Phone>();

        public ContactDetailIPCall()
        {
            InitializeComponent();
            this.popup1.IsOpen = false;
        }

        private void imgIPCall_MouseLeave(object sender, MouseEventArgs e)
        {
            // The off image is restored here only in single-phone mode; with several phones the on
            // image stays while the pop-up is open and popup1_Closed resets it.
            if (_PrinelioPhones.Count == 1) { Library.switchImage(this.imgIPCall, "b_prinelio_call_off.png"); }
        }

        private void imgIPCall_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(this.imgVideoCall, "b_videocall_off.png");
            Library.switchImage(this.imgIPCall, "b_prinelio_call_on.png");

            this.Height = 37;
            // Clearing first keeps repeated presses from stacking duplicate entries, since the
            // list is rebuilt on every press.
            callIPPhones.spContainer.Children.Clear();

            if (_PrinelioPhones.Count > 1)
            {
                // The first press opens the pop-up with StaysOpen set so it survives the button
                // release; a second press closes it, though the list is still rebuilt.
                if (!popup1.IsOpen) { popup1.StaysOpen = true; }
                popup1.IsOpen = !popup1.IsOpen;

                ContactDetailIPCallPhone uP;
                foreach (var item in _PrinelioPhones)
                {
                    uP = new ContactDetailIPCallPhone();
                    uP.txtNumber.Text = item.phone;
                    // A number longer than ten characters, such as a fourteen-character
                    // international number, gets a smaller 18-point font to fit.
                    if (item.phone.Length > 10) { uP.txtNumber.FontSize = 18.0; }
                    // item_MouseLeftButtonUp reads this flag to choose between an IP call and a
                    // video call.
                    uP.IsVideoCall = false;
                    uP.PrinelioUser = item.prinelioUser;
                    uP.MouseLeave += new MouseEventHandler(item_MouseLeave);
                    uP.MouseLeftButtonDown += new MouseButtonEventHandler(item_MouseLeftButtonDown);
                    uP.MouseLeftButtonUp += new MouseButtonEventHandler(item_MouseLeftButtonUp);
                    uP.MouseEnter += new MouseEventHandler(item_MouseEnter);

                    callIPPhones.spContainer.Children.Add(uP);
                }
            }
        }

        private void imgIPCall_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_PrinelioPhones.Count == 1)
            {
                // Calls use userName, so this relies on the setter having seen a one-phone list;
                // only the third argument differs from the video handler.
                Library.DoCall(this.userName, true, false);
                Library.switchImage(this.imgIPCall, "b_prinelio_call_off.png");
            }
        }

        private void imgVideoCall_MouseLeave(object sender, MouseEventArgs e)
        {
            if (_PrinelioPhones.Count == 1) { Library.switchImage(this.imgVideoCall, "b_videocall_off.png"); }
        }

        private void imgVideoCall_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(this.imgIPCall, "b_prinelio_call_off.png");
            Library.switchImage(this.imgVideoCall, "b_videocall_on.png");

            this.Height = 37;
            callIPPhones.spContainer.Children.Clear();

            if (_PrinelioPhones.Count > 1)
            {
                // Same toggle as the IP button; the entries built below differ only in being
                // flagged as video calls.
                if (!popup1.IsOpen) { popup1.StaysOpen = true; }
                popup1.IsOpen = !popup1.IsOpen;

                ContactDetailIPCallPhone uP;
                foreach (var item in _PrinelioPhones)
                {
                    uP = new ContactDetailIPCallPhone();
                    uP.txtNumber.Text = item.phone;
                    if (item.phone.Length > 10) { uP.txtNumber.FontSize = 18.0; }
                    uP.IsVideoCall = true;
                    uP.PrinelioUser = item.prinelioUser;
                    uP.MouseLeave += new MouseEventHandler(item_MouseLeave);
                    uP.MouseLeftButtonDown += new MouseButtonEventHandler(item_MouseLeftButtonDown);
                    uP.MouseLeftButtonUp += new MouseButtonEventHandler(item_MouseLeftButtonUp);
                    uP.MouseEnter += new MouseEventHandler(item_MouseEnter);

                    callIPPhones.spContainer.Children.Add(uP);
                }
            }
        }

        private void imgVideoCall_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_PrinelioPhones.Count == 1)
            {
                Library.DoCall(this.userName, true, true);
                Library.switchImage(this.imgVideoCall, "b_videocall_off.png");
            }
        }

        private void item_MouseEnter(object sender, MouseEventArgs e)
        {
            ContactDetailIPCallPhone uP = (ContactDetailIPCallPhone)sender;
            uP.Background = Brushes.LightGray;
            // Hovering only highlights the entry; it is marked selected only while the button is
            // held down.
            uP.ItemSelected(false);
        }

        private void item_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ContactDetailIPCallPhone uP = (ContactDetailIPCallPhone)sender;
            uP.Background = Brushes.Transparent;
            uP.ItemSelected(false);

            // The call type comes from the entry's own flag, set by whichever button filled the
            // list.
            if (uP.IsVideoCall)
            {
                Library.DoCall(uP.PrinelioUser, true, true);
            }
            else
            {
                Library.DoCall(uP.PrinelioUser, true, false);
            }

            // Closing the pop-up also raises popup1_Closed, which resets both images again.
            popup1.IsOpen = false;
            Library.switchImage(this.imgIPCall, "b_prinelio_call_off.png");
            Library.switchImage(this.imgVideoCall, "b_videocall_off.png");
        }

        private void item_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ContactDetailIPCallPhone uP = (ContactDetailIPCallPhone)sender;
            uP.Background = Brushes.LightGray;
            uP.ItemSelected(true);
        }

        private void item_MouseLeave(object sender, MouseEventArgs e)
        {
            ContactDetailIPCallPhone uP = (ContactDetailIPCallPhone)sender;
            uP.Background = Brushes.Transparent;
            uP.ItemSelected(false);
        }

        /// <summary>
        /// Entering the list clears StaysOpen, so a click outside it closes the pop-up.
        /// </summary>
        private void callIPPhones_MouseEnter(object sender, MouseEventArgs e)
        {
            popup1.StaysOpen = false;
        }

        private void mainGrid_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving the control clears StaysOpen as well, so a later click outside closes the
            // pop-up even if the list was never entered.
            popup1.StaysOpen = false;
        }

        private void popup1_Closed(object sender, EventArgs e)
        {
            // Both images are reset here, so every way of closing the pop-up returns the buttons
            // to their off state.
            Library.switchImage(this.imgIPCall, "b_prinelio_call_off.png");
            Library.switchImage(this.imgVideoCall, "b_videocall_off.png");
        }
    }
}
