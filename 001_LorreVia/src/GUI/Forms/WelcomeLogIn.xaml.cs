/*
 * Runs a line-activation wizard across four tabs: a ten-digit phone number, a four-digit
 * confirmation PIN, a line description, and a waiting screen. Each Next handler validates the
 * input and calls the web service through PerformStep1 or PerformStep2, and it moves to the next
 * tab only on success. The last step starts two dispatcher timers. One polls the service until the
 * line is activated and its configuration is fetched, then closes the window; the other animates
 * the three step dots. Data shared with the rest of the program goes through GlobalProperties: the
 * new line number, its description and the waiting flag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using LorreVia.GUI.CustomControl;
using LorreVia.Tools;
using LorreVia.WebServices;

namespace LorreVia.GUI.Forms
{
    /// <summary>
    /// Interaction logic for WelcomeLogIn.xaml
    /// </summary>
    public partial class WelcomeLogIn : Window
    {
        private DispatcherTimer tmActivation;
        private DispatcherTimer tmAnimation;
        /// <summary>
        /// Which dot the animation shows next; it cycles 1, 2, 3 and back to 1.
        /// </summary>
        private int AnimatedDot = 1;

        /// <summary>
        /// True when the code was sent by e-mail; false when the user must call to get it.
        /// </summary>
        private bool eMailRegister;

        public WelcomeLogIn()
        {
            InitializeComponent();

            // The tab items are collapsed so that moving between steps goes through the buttons,
            // which set tcMain.SelectedItem.
            tbStep1.Visibility = Visibility.Collapsed;
            tbStep2.Visibility = Visibility.Collapsed;
            tbStep3.Visibility = Visibility.Collapsed;
            tbEnd.Visibility = Visibility.Collapsed;

            imgDotStep2.Visibility = Visibility.Hidden;
            imgDotStep3.Visibility = Visibility.Hidden;

            txtPhoneNumber.SetDefaultText();
            txtDescription.SetDefaultText();

            // Starts false; it is raised once the PIN is accepted and again when the final step
            // begins.
            GlobalProperties.WaitingActivation = false;

            tmActivation = new DispatcherTimer();
            tmActivation.Tick += new EventHandler(tmActivation_Tick);
            // The first poll runs one second after the final step starts; later polls use the
            // 10-second interval set in tmActivation_Tick.
            tmActivation.Interval = new TimeSpan(0, 0, 0, 1);

            tmAnimation = new DispatcherTimer();
            tmAnimation.Tick += new EventHandler(tmAnimation_Tick);
            // At 333 ms the animation makes about three dot changes per second.
            tmAnimation.Interval = new TimeSpan(0, 0, 0, 0, 333);
            // A window closed while it waits for activation stops polling the service.
            this.Closed += (sender, e) => { tmActivation.Stop(); tmAnimation.Stop(); };
        }

        #region Navigation

        private void GoStep1()
        {
            tcMain.SelectedItem = tbStep1;

            imgDotStep1.Visibility = Visibility.Visible;
            imgDotStep2.Visibility = Visibility.Hidden;
            imgDotStep3.Visibility = Visibility.Hidden;
        }

        private void GoStep2()
        {
            tcMain.SelectedItem = tbStep2;

            imgDotStep1.Visibility = Visibility.Hidden;
            imgDotStep2.Visibility = Visibility.Visible;
            imgDotStep3.Visibility = Visibility.Hidden;
        }

        private void GoStep3()
        {
            tcMain.SelectedItem = tbStep3;

            imgDotStep1.Visibility = Visibility.Hidden;
            imgDotStep2.Visibility = Visibility.Hidden;
            imgDotStep3.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Hides all three dots and leaves them to the animation timer.
        /// </summary>
        private void GoToFinalStep()
        {
            tcMain.SelectedItem = tbEnd;

            imgDotStep1.Visibility = Visibility.Hidden;
            imgDotStep2.Visibility = Visibility.Hidden;
            imgDotStep3.Visibility = Visibility.Hidden;
        }
        #endregion

        #region Errorchecking

        private bool PerformStep1()
        {
            string eMail = "";
            string eMailFrom = "";
            // Spaces are stripped before the length check, so "55 1234 5678" becomes "5512345678"
            // and passes with 10 digits.
            GlobalProperties.newPhoneLine = txtPhoneNumber.Value.Replace(" ", "");

            if (GlobalProperties.newPhoneLine.Length != 10)
            {
                MessageBox.Show("El número telefónico no tiene la cantidad correcta de números", "Advertencia", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }

            // On success, eMail holds the address the code was sent to, or is empty when the code
            // is given by phone; on failure, eMailFrom carries the message shown to the user.
            if (WebServicesHandler.SendLogData(GlobalProperties.newPhoneLine, ref eMail, ref eMailFrom, true) == true)
            {
                if (eMail.Length > 0)
                {
                    int i = eMail.IndexOf('@');
                    char[] c = eMail.ToCharArray();

                    for (int j = 1; j < i && j < c.Length; j++)
                    {
                        c[j] = '*';
                    }

                    lblMail.Content = new string(c);
                    eMailRegister = true;

                    lblStep2Top.Content = "2. Ingresa el código de confirmación que te hemos enviado a:";
                    lblStep2Bottom1.Visibility = Visibility.Visible;
                    lblStep2Bottom2.Visibility = Visibility.Visible;
                }
                else
                {
                    // With no e-mail, the label shows a fixed number to call instead, and the
                    // e-mail-specific hint labels are hidden.
                    lblMail.Content = "01 800 555 0100";
                    eMailRegister = false;

                    lblStep2Top.Content = "2. Ingresa el código de confirmación que te daremos llamando a:";
                    lblStep2Bottom1.Visibility = Visibility.Hidden;
                    lblStep2Bottom2.Visibility = Visibility.Hidden;
                }

                return true;
            }
            else
            {
                MessageBox.Show(eMailFrom, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
        }

        private bool PerformStep2()
        {
            // Each PIN box holds one digit because focus moves on after each entry, so the digits
            // 1, 2, 3, 4 become "1234".
            string input = txtPin1.Password + txtPin2.Password + txtPin3.Password + txtPin4.Password;

            string eMail = "";
            // On failure, the service's message comes back in eMail and is shown as the error.
            if (WebServicesHandler.SendActivationPin(GlobalProperties.newPhoneLine, input, ref eMail) == true)
            {
                GlobalProperties.WaitingActivation = true;
                return true;
            }
            else
            {
                MessageBox.Show(eMail, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
        }

        /// <summary>
        /// Only the timers start here; the window closes itself later from tmActivation_Tick.
        /// </summary>
        private void PerfomFinalStep()
        {
            tmActivation.Start();
            tmAnimation.Start();
        }
        #endregion

        #region Timers

        private void tmAnimation_Tick(object sender, EventArgs e)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() => { tmAnimation_Tick(sender, e); }));
                return;
            }

            // Each tick hides the previous dot and shows the next; for example, in state 1 dot 3
            // is hidden, dot 1 is shown, and the state moves to 2.
            switch (AnimatedDot)
            {
                case 1:
                    imgDotStep3.Visibility = Visibility.Hidden;
                    imgDotStep1.Visibility = Visibility.Visible;
                    AnimatedDot = 2;
                    break;

                case 2:
                    imgDotStep1.Visibility = Visibility.Hidden;
                    imgDotStep2.Visibility = Visibility.Visible;
                    AnimatedDot = 3;
                    break;

                case 3:
                    imgDotStep2.Visibility = Visibility.Hidden;
                    imgDotStep3.Visibility = Visibility.Visible;
                    AnimatedDot = 1;
                    break;
            }
        }

        private void tmActivation_Tick(object sender, EventArgs e)
        {
            // The timer is stopped while the service calls run and restarted only when another try
            // is needed, so a successful activation ends the polling.
            tmActivation.Stop();
            if (WebServicesHandler.CheckActivationStatus() == true)
            {

                // Activation alone is not enough: the window closes only once the line
                // configuration is also fetched, and either failure retries after 10 seconds.
                if (WebServicesHandler.GetLineConfig(true) == true)
                {
                    tmAnimation.Stop();
                    this.Close();
                }
                else
                {
                    tmActivation.Interval = new TimeSpan(0, 0, 0, 10);
                    tmActivation.Start();
                }
            }
            else
            {
                tmActivation.Interval = new TimeSpan(0, 0, 0, 10);
                tmActivation.Start();
            }
        }
        #endregion

        #region TextBox
        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            string validKeys = "0123456789";

            // Input is expected one character at a time; anything but a single digit is blocked.
            if (e.Text.Length != 1 || validKeys.IndexOf(e.Text[0]) == -1)
            {
                e.Handled = true;
            }
        }
        #endregion

        #region ImageClics

        #region Step1

        private void imgNextStep1_MouseLeave(object sender, MouseEventArgs e)
        {
            Library.switchImage(imgNextStep1, "b_next_off.png");
        }

        private void imgNextStep1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(imgNextStep1, "b_next_on.png");
        }

        /// <summary>
        /// The press shows the "on" image, and release or leaving restores "off"; a failed
        /// PerformStep1 keeps the user on step 1 after its message box.
        /// </summary>
        private void imgNextStep1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(imgNextStep1, "b_next_off.png");

            if (PerformStep1())
            {
                GoStep2();
            }
        }

        private void imgCancel_MouseLeave(object sender, MouseEventArgs e)
        {
            Library.switchImage(imgCancel, "cancel_off.png");
        }

        private void imgCancel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(imgCancel, "cancel_on.png");
        }

        private void imgCancel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(imgCancel, "cancel_off.png");
            this.Close();
        }
        #endregion

        #region Step 2

        private void imgNextStep2_MouseLeave(object sender, MouseEventArgs e)
        {
            Library.switchImage(imgNextStep2, "b_next_off.png");
        }

        private void imgNextStep2_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(imgNextStep2, "b_next_on.png");
        }

        private void imgNextStep2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(imgNextStep2, "b_next_off.png");

            if (PerformStep2())
            {
                GoStep3();
            }
        }

        private void imgBackStep2_MouseLeave(object sender, MouseEventArgs e)
        {
            Library.switchImage(imgBackStep2, "b_back_off.png");
        }

        private void imgBackStep2_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(imgBackStep2, "b_back_on.png");
        }

        private void imgBackStep2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(imgBackStep2, "b_back_off.png");
            // Going back leaves the entered values in place; pressing Next again re-runs
            // PerformStep1 and calls the service again.
            GoStep1();
        }
        #endregion

        #region Step3

        private void imgBackStep3_MouseLeave(object sender, MouseEventArgs e)
        {
            Library.switchImage(imgBackStep3, "b_back_off.png");
        }

        private void imgBackStep3_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(imgBackStep3, "b_back_on.png");
        }

        private void imgBackStep3_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(imgBackStep3, "b_back_off.png");
            // Returns to PIN entry; WaitingActivation stays true as PerformStep2 set it.
            GoStep2();
        }

        private void imgEnd_MouseLeave(object sender, MouseEventArgs e)
        {
            Library.switchImage(imgEnd, "b_end_off.png");
        }

        private void imgEnd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(imgEnd, "b_end_on.png");
        }

        private void imgEnd_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(imgEnd, "b_end_off.png");

            // An empty description blocks the final step and shows a warning instead.
            if (txtDescription.Value.Length > 0)
            {
                GlobalProperties.LineDescription = txtDescription.Value;
                GlobalProperties.WaitingActivation = true;
                // The timers start before the tab switch, but their first ticks run later on the
                // dispatcher, after GoToFinalStep has hidden the dots.
                PerfomFinalStep();
                GoToFinalStep();
            }
            else
            {
                MessageBox.Show("Debe asignar un nombre como descripción de la línea", "Advertencia", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
        #endregion

        #region Rest

        private void txtPin1_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // Any entry moves focus to the next box, so typing four digits fills the boxes in
            // order and ends on the Next image; deleting a digit does not move focus back.
            if (txtPin1.Password.Length > 0)
            {
                txtPin2.Focus();
            }
        }

        private void txtPin2_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (txtPin2.Password.Length > 0)
            {
                txtPin3.Focus();
            }
        }

        private void txtPin3_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (txtPin3.Password.Length > 0)
            {
                txtPin4.Focus();
            }
        }

        private void txtPin4_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (txtPin4.Password.Length > 0)
            {
                imgNextStep2.Focus();
            }
        }
        #endregion

        #endregion
    }
}
