/*
 * Code-behind for an on-screen phone keypad that builds a number in txtNumber from clicks on
 * keypad images and from keyboard keys, then dials it or hands it off to be saved as a contact.
 * Mouse presses enter through KeyPadPressDown, and keyboard keys through KeyPressedDown, which
 * takes a Key from outside code. Both paths end in KeyPadPressed, which appends the character,
 * resizes the text, lights the key image and may set a tone. The release paths, KeyPadPressUP and
 * KeyPressedUp, only switch images back off. IsOnCallDialer selects between dialing mode and an
 * in-call mode that hides the call and save buttons and still lets digits be typed during a call.
 * Saving runs Validations first, then raises AddContact with the number and a type looked up from
 * PhoneSerie.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

using LorreVia.Tools;

using Braletor.SQLite.LorreVia;

namespace LorreVia.GUI
{
    public partial class Dialer 
    {
        public Dialer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Mouse-down on a keypad image; its Tag string must match one of KeyPadPressed's case
        /// labels to light an image.
        /// </summary>
        private void KeyPadPressDown(object sender, MouseButtonEventArgs e)
        {
            String tag = (sender as System.Windows.Controls.Image).Tag as string;
            KeyPadPressed(tag);
        }

        /// <summary>
        /// Shared by mouse and keyboard input. The text is appended first so the length checks see
        /// the new length, and the image switch runs whether or not anything was appended.
        /// </summary>
        private void KeyPadPressed(string tag)
        {
            // While GlobalProperties.OnCall is set, only the on-call dialer adds text; the plain
            // dialer still lights the key but adds nothing.
            if (!GlobalProperties.OnCall || _isOnCallDialer)
            {
                txtNumber.Text += tag;
            }

            // In on-call mode long input is shown as "..." plus the last 14 characters. Example: a
            // 16th digit gives length 16 > 15, so the text becomes "..." + 14 digits = 17
            // characters. Each further digit makes 18, whose last 14 are again all digits, so the
            // display stays at 17 characters and earlier digits drop out of the text.
            if (txtNumber.Text.Length > 15 && IsOnCallDialer)
            {
                txtNumber.FontSize = 20;
                txtNumber.Text = "..." + txtNumber.Text.Substring(txtNumber.Text.Length - 14);
            }
            else if (txtNumber.Text.Length > 10)
            {
                // Reached at 11 or more characters when no trimming applies: any length in dialing
                // mode, or 11 to 15 in on-call mode.
                txtNumber.FontSize = 20;
            }
            else
            {
                txtNumber.FontSize = 22;
            }

            // Lights the pressed key and, only when no call is active and appConfig.audio equals
            // 1, sets media.Source to that key's wav file. A "+" tag matches no case, so it gets
            // no image and no tone.
            switch (tag)
            {

                case "1":
                    Library.switchImage(img1, "keypad_1_on.png");
                    if (!GlobalProperties.OnCall && MainWindow.APP.appConfig.audio == 1 )
                    {
                        media.Source = new Uri("Audio/1.wav", UriKind.Relative);
                    }
                    break;

                case "2":
                    Library.switchImage(img2, "keypad_2_on.png");
                    if (!GlobalProperties.OnCall && MainWindow.APP.appConfig.audio == 1 )
                    {
                        media.Source = new Uri("Audio/2.wav", UriKind.Relative);
                    }
                    break;

                case "3":
                    Library.switchImage(img3, "keypad_3_on.png");
                    if (!GlobalProperties.OnCall && MainWindow.APP.appConfig.audio == 1 )
                    {
                        media.Source = new Uri("Audio/3.wav", UriKind.Relative);
                    }
                    break;

                case "4":
                    Library.switchImage(img4, "keypad_4_on.png");
                    if (!GlobalProperties.OnCall && MainWindow.APP.appConfig.audio == 1 )
                    {
                        media.Source = new Uri("Audio/4.wav", UriKind.Relative);
                    }
                    break;

                case "5":
                    Library.switchImage(img5, "keypad_5_on.png");
                    if (!GlobalProperties.OnCall && MainWindow.APP.appConfig.audio == 1 )
                    {
                        media.Source = new Uri("Audio/5.wav", UriKind.Relative);
                    }
                    break;

                case "6":
                    Library.switchImage(img6, "keypad_6_on.png");
                    if (!GlobalProperties.OnCall && MainWindow.APP.appConfig.audio == 1 )
                    {
                        media.Source = new Uri("Audio/6.wav", UriKind.Relative);
                    }
                    break;

                case "7":
                    Library.switchImage(img7, "keypad_7_on.png");
                    if (!GlobalProperties.OnCall && MainWindow.APP.appConfig.audio == 1 )
                    {
                        media.Source = new Uri("Audio/7.wav", UriKind.Relative);
                    }
                    break;

                case "8":
                    Library.switchImage(img8, "keypad_8_on.png");
                    if (!GlobalProperties.OnCall && MainWindow.APP.appConfig.audio == 1 )
                    {
                        media.Source = new Uri("Audio/8.wav", UriKind.Relative);
                    }
                    break;

                case "9":
                    Library.switchImage(img9, "keypad_9_on.png");
                    if (!GlobalProperties.OnCall && MainWindow.APP.appConfig.audio == 1 )
                    {
                        media.Source = new Uri("Audio/9.wav", UriKind.Relative);
                    }
                    break;

                case "0":
                    Library.switchImage(img0, "keypad_0_on.png");
                    if (!GlobalProperties.OnCall && MainWindow.APP.appConfig.audio == 1 )
                    {
                        media.Source = new Uri("Audio/0.wav", UriKind.Relative);
                    }
                    break;

                case "*":
                    Library.switchImage(imgAsterisk, "keypad_asterisk_on.png");
                    if (!GlobalProperties.OnCall && MainWindow.APP.appConfig.audio == 1 )
                    {
                        media.Source = new Uri("Audio/asterisk.wav", UriKind.Relative);
                    }
                    break;

                case "#":
                    Library.switchImage(imgHash, "keypad_hash_on.png");
                    if (!GlobalProperties.OnCall && MainWindow.APP.appConfig.audio == 1 )
                    {
                        media.Source = new Uri("Audio/sharp.wav", UriKind.Relative);
                    }
                    break;
            }
        }

        /// <summary>
        /// Restores the released key's off image; the text and tone are left alone.
        /// </summary>
        private void KeyPadPressUP(object sender, MouseButtonEventArgs e)
        {
            String tag = (sender as System.Windows.Controls.Image).Tag as string;

            switch (tag)
            {

                case "1":
                    Library.switchImage(img1, "keypad_1_off.png");
                    break;

                case "2":
                    Library.switchImage(img2, "keypad_2_off.png");
                    break;

                case "3":
                    Library.switchImage(img3, "keypad_3_off.png");
                    break;

                case "4":
                    Library.switchImage(img4, "keypad_4_off.png");
                    break;

                case "5":
                    Library.switchImage(img5, "keypad_5_off.png");
                    break;

                case "6":
                    Library.switchImage(img6, "keypad_6_off.png");
                    break;

                case "7":
                    Library.switchImage(img7, "keypad_7_off.png");
                    break;

                case "8":
                    Library.switchImage(img8, "keypad_8_off.png");
                    break;

                case "9":
                    Library.switchImage(img9, "keypad_9_off.png");
                    break;

                case "0":
                    Library.switchImage(img0, "keypad_0_off.png");
                    break;

                case "*":
                    Library.switchImage(imgAsterisk, "keypad_asterisk_off.png");
                    break;

                case "#":
                    Library.switchImage(imgHash, "keypad_hash_off.png");
                    break;
            }
        }

        /// <summary>
        /// The null argument binds to the MouseButtonEventArgs overload above, because that type
        /// derives from MouseEventArgs and is the more specific match. Handlers with plain
        /// MouseEventArgs therefore reuse the same image reset.
        /// </summary>
        private void KeyPadPressUP(object sender, MouseEventArgs e)
        {
            KeyPadPressUP(sender, null);
        }

        private void imgCall_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(imgCall, "b_call_on.png");
        }

        private void imgCall_MouseLeave(object sender, MouseEventArgs e)
        {
            Library.switchImage(imgCall, "b_call_off.png");
        }

        /// <summary>
        /// Dials the typed number and clears the box; with an empty box it redials
        /// GlobalProperties.LastNumber instead.
        /// </summary>
        private void imgCall_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(imgCall, "b_call_off.png");
            if (txtNumber.Text.Length > 0)
            {
                Library.DoCall(txtNumber.Text, false, false);
                txtNumber.Text = "";
            }
            else
            {
                Library.DoCall(GlobalProperties.LastNumber, false, false);
            }
        }

        /// <summary>
        /// Maps a key to a keypad action and returns the character it stands for. It returns '\0'
        /// for keys with no keypad meaning, including Backspace and Enter. The character is
        /// returned even when KeyPadPressed declines to append it during a call.
        /// </summary>
        internal char KeyPressedDown(System.Windows.Input.Key key)
        {
            char ret = '\0';
            // With Shift held, only '*' and '#' are recognised; every other key, digits included,
            // does nothing and returns '\0'.
            if ((Keyboard.Modifiers & System.Windows.Input.ModifierKeys.Shift) == System.Windows.Input.ModifierKeys.Shift)
            {
                // Shift+8 and Shift+OemPlus both produce '*'.
                if (key == Key.D8 || key == Key.OemPlus)
                {
                    ret = '*';
                    KeyPadPressed("*");
                }
                // Shift+3 lights '#'; the D3 case in KeyPressedUp turns it off again.
                if (key == Key.D3)
                {
                    ret = '#';
                    KeyPadPressed("#");
                }
            }
            else
            {
                switch (key)
                {
                    case Key.Add:
                    case Key.OemPlus:
                        // '+' is accepted only as the first character. KeyPadPressed appends it
                        // but has no image or tone for it.
                        if (txtNumber.Text.Length == 0)
                        {
                            ret = '+';
                            KeyPadPressed("+");
                        }
                        break;
                    case Key.Multiply:
                        ret = '*';
                        KeyPadPressed("*");
                        break;
                    case Key.D1:
                    case Key.NumPad1:
                        ret = '1';
                        KeyPadPressed("1");
                        break;
                    case Key.D2:
                    case Key.NumPad2:
                        ret = '2';
                        KeyPadPressed("2");
                        break;
                    case Key.D3:
                    case Key.NumPad3:
                        ret = '3';
                        KeyPadPressed("3");
                        break;
                    case Key.D4:
                    case Key.NumPad4:
                        ret = '4';
                        KeyPadPressed("4");
                        break;
                    case Key.D5:
                    case Key.NumPad5:
                        ret = '5';
                        KeyPadPressed("5");
                        break;
                    case Key.D6:
                    case Key.NumPad6:
                        ret = '6';
                        KeyPadPressed("6");
                        break;
                    case Key.D7:
                    case Key.NumPad7:
                        ret = '7';
                        KeyPadPressed("7");
                        break;
                    case Key.D8:
                    case Key.NumPad8:
                        ret = '8';
                        KeyPadPressed("8");
                        break;
                    case Key.D9:
                    case Key.NumPad9:
                        ret = '9';
                        KeyPadPressed("9");
                        break;
                    case Key.D0:
                    case Key.NumPad0:
                        ret = '0';
                        KeyPadPressed("0");
                        break;
                    // Removes one character and restores the 22 font once the text is 10
                    // characters or fewer; an empty box is left as is. Backspace bypasses
                    // KeyPadPressed, so the during-call guard does not apply to it.
                    case Key.Back:
                        if (txtNumber.Text.Length > 0)
                        {
                            txtNumber.Text = txtNumber.Text.Substring(0, txtNumber.Text.Length - 1);
                            if (txtNumber.Text.Length <= 10) txtNumber.FontSize = 22;
                        }
                        break;
                    // Same dialing rule as releasing the call button.
                    case Key.Enter:
                        if (txtNumber.Text.Length > 0)
                        {
                            Library.DoCall(txtNumber.Text, false, false);
                            txtNumber.Text = "";
                        }
                        else
                        {
                            Library.DoCall(GlobalProperties.LastNumber, false, false);
                        }
                        break;
                }
            }
            return ret; 
        }

        /// <summary>
        /// Turns off the images lit by KeyPressedDown. Shifted symbols need extra cases because the
        /// key and Shift can be released in either order.
        /// </summary>
        internal void KeyPressedUp(System.Windows.Input.Key key)
        {
            switch (key)
            {
                case Key.D1:
                case Key.NumPad1:
                    Library.switchImage(img1, "keypad_1_off.png");
                    break;
                case Key.D2:
                case Key.NumPad2:
                    Library.switchImage(img2, "keypad_2_off.png");
                    break;
                case Key.D3:
                case Key.NumPad3:
                    Library.switchImage(img3, "keypad_3_off.png");
                    // D3 with Shift lit '#', so releasing D3 clears both images.
                    Library.switchImage(imgHash, "keypad_hash_off.png");
                    break;
                case Key.D4:
                case Key.NumPad4:
                    Library.switchImage(img4, "keypad_4_off.png");
                    break;

                case Key.D5:
                case Key.NumPad5:
                    Library.switchImage(img5, "keypad_5_off.png");
                    break;
                case Key.D6:
                case Key.NumPad6:
                    Library.switchImage(img6, "keypad_6_off.png");
                    break;
                case Key.D7:
                case Key.NumPad7:
                    Library.switchImage(img7, "keypad_7_off.png");
                    break;
                case Key.D8:
                case Key.NumPad8:
                    Library.switchImage(img8, "keypad_8_off.png");
                    break;
                case Key.D9:
                case Key.NumPad9:
                    Library.switchImage(img9, "keypad_9_off.png");
                    break;
                case Key.D0:
                case Key.NumPad0:
                    Library.switchImage(img0, "keypad_0_off.png");
                    break;
                // OemPlus clears the asterisk image, which Shift+OemPlus lights in KeyPressedDown.
                case Key.Multiply:
                case Key.OemPlus:
                    Library.switchImage(imgAsterisk, "keypad_asterisk_off.png");
                    break;
                // Clears both shifted symbols for when Shift is released before the key itself.
                case Key.LeftShift:
                case Key.RightShift:
                    Library.switchImage(imgAsterisk, "keypad_asterisk_off.png");
                    Library.switchImage(imgHash, "keypad_hash_off.png");
                    break;
            }
        }

        /// <summary>
        /// Read by KeyPadPressed to allow typing while GlobalProperties.OnCall is set and to enable
        /// the trimmed display.
        /// </summary>
        bool _isOnCallDialer = false;

        /// <summary>
        /// Raised by both save buttons after Validations passes. It is invoked directly, so a
        /// handler must be attached before either button is released.
        /// </summary>
        public event AddContactHandler AddContact;

        public delegate void ReturnOptionHandler(LeftBar.Option option);
        public event ReturnOptionHandler ReturnOption;

        /// <summary>
        /// Setting true hides the call button and both save buttons; false shows them again. The
        /// setter reapplies visibility every time, even when the value is unchanged.
        /// </summary>
        public bool IsOnCallDialer
        {
            get { return _isOnCallDialer; }
            set
            {
                _isOnCallDialer = value;
                if (value)
                {
                    imgCall.Visibility = Visibility.Hidden;
                    imgNewContact.Visibility = Visibility.Hidden;
                    imgToContact.Visibility = Visibility.Hidden;
                }
                else
                {
                    imgCall.Visibility = Visibility.Visible;
                    imgNewContact.Visibility = Visibility.Visible;
                    imgToContact.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// phonenumber is the raw txtNumber text, and type comes from PhoneSerie, with 0 when no
        /// series matches. toActualContact is false from the save button and true from the save-as
        /// button.
        /// </summary>
        public delegate void AddContactHandler(String phonenumber, int type, bool toActualContact);

        private void imgNewContact_MouseLeave(object sender, MouseEventArgs e)
        {
            Library.switchImage(imgNewContact, "b_save_off.png");
        }

        private void imgNewContact_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(imgNewContact, "b_save_on.png");
        }

        /// <summary>
        /// If Validations fails, the button keeps its on image until the mouse leaves. The type
        /// stays 0 when getPhoneSerie returns null.
        /// </summary>
        private void imgNewContact_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (Validations())
            {
                Library.switchImage(imgNewContact, "b_save_off.png");
                String number = txtNumber.Text;
                PhoneSerie phoneSerie = PhoneSerie.getPhoneSerie(number);
                int type = 0;
                if (phoneSerie != null) type = phoneSerie.type;
                AddContact(number, type, false);
            }
        }

        private void imgToContact_MouseLeave(object sender, MouseEventArgs e)
        {
            Library.switchImage(imgToContact, "b_saveAs_off.png");
        }

        private void imgToContact_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(imgToContact, "b_saveAs_on.png");
        }

        /// <summary>
        /// Same flow as saving a new contact, but AddContact gets toActualContact true and the save
        /// button image is reset too.
        /// </summary>
        private void imgToContact_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (Validations())
            {
                Library.switchImage(imgToContact, "b_saveAs_off.png");
                Library.switchImage(imgNewContact, "b_save_off.png");
                String number = txtNumber.Text;
                PhoneSerie phoneSerie = PhoneSerie.getPhoneSerie(number);
                int type = 0;
                if (phoneSerie != null) type = phoneSerie.type;
                AddContact(number, type, true);
            }
        }

        /// <summary>
        /// Rejects an empty number or one already linked to a contact. Phones whose contact is 0 do
        /// not count, and a null list from Phone.getPhones passes. On the first linked match it
        /// warns that the number already exists and returns false.
        /// </summary>
        private bool Validations()
        {
            if (txtNumber.Text.Length == 0) return false;
            List<Phone> phones = Phone.getPhones(txtNumber.Text);
            if (phones != null)
            {
                foreach (Phone phone in phones)
                {
                    if (phone.contact != 0)
                    {
                        MessageBox.Show("El número ya existe", "Advertencia", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
