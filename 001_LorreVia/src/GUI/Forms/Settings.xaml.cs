/*
 * A settings window that edits the call-tunnel, internet-proxy and sound flags held in
 * MainWindow.APP.appConfig, manages phone lines (list, add through a two-step web activation,
 * edit, remove) and picks a webcam with a live preview. The constructor loads the stored values
 * into the controls. SetLines reads webcam data from core, so core must be assigned before it
 * runs. btnOk_Click compares each checkbox with the stored flag to decide which core enable or
 * disable call to make, then writes the config back and closes. Line changes set
 * GlobalProperties.RestartLines, and a sent activation PIN sets
 * GlobalProperties.WaitingActivation.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Braletor.SQLite.LorreVia;
using ZenveVel;
using LorreVia.Tools;
using LorreVia.WebServices;
using System.Collections.Generic;

namespace LorreVia.GUI.Forms
{
    /// <summary>
    /// Interaction logic for Settings.xaml
    /// </summary>
    public partial class Settings : Window
    {
        /// <summary>
        /// The line item highlighted in listLines. SetLines sets it to the first item, a click
        /// replaces it, and it is null when there are no lines.
        /// </summary>
        private SettingsLineItem selectedLine = null;
        private bool IsLineEdited = false;
        /// <summary>
        /// Proxy settings loaded in the constructor. btnOk_Click writes them back whenever the
        /// proxy checkbox is on.
        /// </summary>
        private InetProxy proxy;
        /// <summary>
        /// Each check or uncheck of chkUseProxy flips this flag. The constructor resets it to false
        /// as its last step.
        /// </summary>
        private bool ProxyChanged = false;

        /// <summary>
        /// Most handlers dereference core directly and need it assigned first. Window_Closing is
        /// the only one that tolerates null.
        /// </summary>
        public PrinelioCore core { get; set; }
        private ControlHost videoControl;

        /// <summary>
        /// The host is built here rather than in the constructor because ActualHeight and
        /// ActualWidth only hold real sizes once layout has run; before that they are 0.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            videoControl = new ControlHost(this.VideoHost.ActualHeight, this.VideoHost.ActualWidth);
            this.VideoHost.Child = videoControl;
        }

        public Settings()
        {
            InitializeComponent();
            this.Title = "LorreVia " + GlobalProperties.AppVersionString;
            // Collapsing a TabItem hides only its header. Code can still open these tabs through
            // SelectedItem, which is how the wizard and edit steps are reached.
            tabStep1.Visibility = Visibility.Collapsed;
            tabStep2.Visibility = Visibility.Collapsed;
            tabEditLine.Visibility = Visibility.Collapsed;
            tabViewLines.Visibility = Visibility.Collapsed;
            GlobalProperties.RestartLines = false;
            chkCanReceive.Visibility = Visibility.Hidden;
            chkGetCalls.Visibility = Visibility.Hidden;
            lblGetCalls.Visibility = Visibility.Hidden;
            // Config flags are stored as ints, where 1 means on and any other value means off.
            chkProtectCalls.IsChecked = (MainWindow.APP.appConfig.tunnel == 1);
            chkUseProxy.IsChecked = (MainWindow.APP.appConfig.iproxy == 1);
            chkSounds.IsChecked = (MainWindow.APP.appConfig.audio == 1);

            proxy = InetProxy.getProxy();
            txtUser.Text = proxy.user;
            txtPass.Password = proxy.password;
            txtProxy.Text = proxy.proxy;
            txtPort.Text = "";
            // If the port cannot be converted, the box stays empty because it was cleared just
            // before.
            try { txtPort.Text = Convert.ToString(proxy.port); }
            catch { }


            // With no stored accounts, the user is forced into the add-line wizard. Cancel and
            // Edit are disabled and the tunnel is switched off and locked. SetLines and line
            // removal repeat this state.
            if (SIPAccount.getAccounts().Count == 0)
            {
                chkProtectCalls.IsChecked = false;
                chkProtectCalls.IsEnabled = false;
                btnCancel.IsEnabled = false;
                btnEdit.IsEnabled = false;
                tcMain.SelectedItem = tabLines;
                tcLines.SelectedItem = tabStep1;
                txtPhoneNumber.Focus();
            }

            ProxyChanged = false;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Core is called only when the state actually changes. For example, stored tunnel 0
            // with the box checked calls enableTunnel, then the config becomes 1. IsChecked is
            // bool?, so a null value counts as off.
            if (chkProtectCalls.IsChecked != (MainWindow.APP.appConfig.tunnel == 1)) 
            {
                if (chkProtectCalls.IsChecked == true)
                {
                    core.enableTunnel();
                }
                else
                {
                    core.disableTunnel();
                }
            }
            MainWindow.APP.appConfig.tunnel = (chkProtectCalls.IsChecked == true ? 1 : 0);

            // The proxy is saved every time the box is on, even if nothing was edited. A
            // non-numeric port leaves the previous proxy.port value in place.
            if (chkUseProxy.IsChecked == true)
            {
                proxy.user = txtUser.Text;
                proxy.password = txtPass.Password;
                proxy.proxy = txtProxy.Text;
                try
                {
                    proxy.port = Convert.ToInt32(txtPort.Text);
                }
                catch { }
                proxy.add();
            }

            if (chkUseProxy.IsChecked != (MainWindow.APP.appConfig.iproxy == 1))
            {
                if (chkUseProxy.IsChecked == true)
                {
                    core.enableProxy();
                }
                else
                {
                    core.disableProxy();
                }
            }
            MainWindow.APP.appConfig.iproxy = (chkUseProxy.IsChecked == true ? 1 : 0);
            

            MainWindow.APP.appConfig.audio = (chkSounds.IsChecked == true ? 1 : 0);

            // The config is written once, after all three flags are set, and accounts are restored
            // before the window closes.
            MainWindow.APP.appConfig.update();
            SIPAccount.restore();
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnNext1_Click(object sender, RoutedEventArgs e)
        {
            string responseData = "";
            string msg = "";
            // Spaces are stripped, so "55 1234 5678" becomes "5512345678". The number is kept
            // globally because btnEnd_Click sends the PIN for the same number.
            GlobalProperties.newPhoneLine = txtPhoneNumber.Value.Replace(" ", "");
            GlobalProperties.LineDescription = txtlineDescription.Value;
            if (WebServicesHandler.SendLogData(GlobalProperties.newPhoneLine, ref responseData, ref msg, true))
            {
                int index = responseData.IndexOf('@');
                char[] text = responseData.ToCharArray();
                for (int i = 1; i < index && i < text.Length; i++)
                {
                    text[i] = '*';
                }
                txtEmail.Text = new string(text);
                tcLines.SelectedItem = tabStep2;
                txtPin1.Focus();
            }
            else
            {
                MessageBox.Show(msg, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private void btnEnd_Click(object sender, RoutedEventArgs e)
        {
            // Each PIN box is limited by its filter to digit input and auto-advances after one
            // character, so four filled boxes give a four-digit PIN. An empty box just shortens
            // the string.
            string pin = txtPin1.Text + txtPin2.Text + txtPin3.Text + txtPin4.Text;
            string msg = "";
            if (WebServicesHandler.SendActivationPin(GlobalProperties.newPhoneLine, pin, ref msg))
            {
                MessageBox.Show("Espere unos minutos para validar la activación", "Activación en Proceso", MessageBoxButton.OK, MessageBoxImage.Information);
                GlobalProperties.WaitingActivation = true;
                this.Close();
            }
            else
            {
                MessageBox.Show(msg, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Rebuilds the line list from the stored accounts and selects the first one. It then opens
        /// either the wizard (no lines) or the list tab, and fills the webcam combo box.
        /// </summary>
        internal void SetLines()
        {
            listLines.Clear();
            selectedLine = null;
            List<SIPAccount> lines = SIPAccount.getAccounts();
            foreach (SIPAccount account in lines)
            {
                SettingsLineItem item = new SettingsLineItem();
                item.MouseLeftButtonDown += new MouseButtonEventHandler(line_MouseLeftButtonDown);
                item.txtNumber.Text = account.phone;
                try
                {
                    // A numeric phone is shown grouped: 5512345678 becomes "55-1234-5678" because
                    // the pattern fills from the right. A non-numeric or overflowing value makes
                    // Convert throw, and the raw text set just above is kept.
                    item.txtNumber.Text = string.Format("{0:##-####-####}", Convert.ToInt64(account.phone));
                }
                catch { }
                // A label longer than 12 characters is cut to 11 characters plus "...". A label of
                // exactly 12 characters is shown whole.
                if (account.label.Length > 12)
                {
                    item.txtDescription.Text = account.label.Substring(0, 11);
                    item.txtDescription.Text += "...";
                }
                else
                {
                    item.txtDescription.Text = account.label;
                }
                item.CanRecieve = (account.canReceive == 1);
                item.account = account;
                listLines.Add(item);
                // Only the first account gets selected, because selectedLine is null only on the
                // first pass after the reset above.
                if (selectedLine == null) { selectedLine = item; item.Selected = true; }
            }

            if (SIPAccount.getAccounts().Count == 0)
            {
                chkProtectCalls.IsChecked = false;
                chkProtectCalls.IsEnabled = false;
                btnCancel.IsEnabled = false;
                btnEdit.IsEnabled = false;
                tcMain.SelectedItem = tabLines;
                tcLines.SelectedItem = tabStep1;
                txtPhoneNumber.Focus();
            }
            else
            {
                tcLines.SelectedItem = tabViewLines;
            }

            string selectedCam = core.getSelectedWebCam();
            string[] camsList = core.getWebCamList();
            // Cameras already in the combo box are skipped, so repeated SetLines calls add no
            // duplicates. Null names are ignored. Setting SelectedItem afterwards can raise
            // SelectionChanged, which switches the camera in core.
            foreach (string cam in camsList)
            {
                if (cam != null && !this.cBxWebCams.Items.Contains(cam)) { this.cBxWebCams.Items.Add(cam); }
            }
            this.cBxWebCams.SelectedItem = selectedCam;
        }

        private void line_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Every SettingsLineItem child is deselected, and other element types are left alone.
            // Then only the clicked item is marked, which keeps exactly one highlight.
            UIElementCollection lItems = listLines.GetAll();
            foreach (UIElement item in lItems)
            {
                switch (item.GetType().Name)
                {
                    case "SettingsLineItem":
                        (item as SettingsLineItem).Selected = false;
                        break;
                }
            }
            SettingsLineItem si = sender as SettingsLineItem;
            si.Selected = true;
            selectedLine = si;
        }

        private void btnAddLine_Click(object sender, RoutedEventArgs e)
        {
            tcLines.SelectedItem = tabStep1;
            txtPhoneNumber.Value = "";
            txtPhoneNumber.SetDefaultText();
            txtlineDescription.Value = "";
            txtlineDescription.SetDefaultText();
            txtPhoneNumber.Focus();
        }

        private void btnRemoveLine_Click(object sender, RoutedEventArgs e)
        {
            if (selectedLine == null)
            {
                MessageBox.Show("Debe seleccionar una línea", "Atención", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            else
            {
                if (MessageBox.Show("¿Está seguro de desear borrar la línea?", "Advertencia", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // When the removed line is the active one, the first core account with a
                    // different user or domain gets setDefaultProxy before the removal.
                    if (selectedLine.account.active == 1)
                    {
                        IList<object> accounts = core.getAccounts();
                        foreach (object item in accounts)
                        {
                            PrinelioSipAccount current = item as PrinelioSipAccount;
                            if (current.UserName != selectedLine.account.user || current.Domain != selectedLine.account.domain)
                            {
                                current.setDefaultProxy();
                                break;
                            }
                        }
                    }
                    // The core account is matched to the stored line by user plus domain. It is
                    // unregistered and then removed from core. If nothing matches, only the list
                    // item is dropped.
                    IList<object> lines = core.getAccounts();
                    foreach (object item in lines)
                    {
                        PrinelioSipAccount current = item as PrinelioSipAccount;
                        if (current.UserName == selectedLine.account.user && current.Domain == selectedLine.account.domain)
                        {
                            current.doUnregister();
                            core.removeSipAccount(current.SipAccount);
                            break;
                        }
                    }
                    listLines.Remove(selectedLine);
                    
                    // This repeats the no-lines lockdown from the constructor, but it does not
                    // switch to the wizard tab.
                    if (SIPAccount.getAccounts().Count == 0)
                    {
                        chkProtectCalls.IsChecked = false;
                        chkProtectCalls.IsEnabled = false;
                        btnCancel.IsEnabled = false;
                        btnEdit.IsEnabled = false;
                    }
                    GlobalProperties.RestartLines = true;
                }
            }
        }

        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            // The edit tab is filled from selectedLine. btnSave_Click later writes the values back
            // into the same account object.
            IsLineEdited = true;
            txtEditDescription.Value = selectedLine.account.label;
            lblPhoneNumber.Content = selectedLine.account.phone;
            chkCanReceive.Visibility = Visibility.Visible;
            if (selectedLine.account.canReceive == 1)
            {
                chkCanReceive.IsChecked = true;
            }
            else 
            {
                chkCanReceive.IsChecked = false;
            }
            tcLines.SelectedItem = tabEditLine;
            txtEditDescription.Focus();
        }

        private void txtPort_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            string validCharacters = "0123456789";
            // Only a single digit 0-9 is accepted; any other input is swallowed before it reaches
            // the box.
            int i = e.Text.Length == 1 ? validCharacters.IndexOf(e.Text[0]) : -1;
            if (i == -1) { e.Handled = true; }
        }

        private void chkUseProxy_Unchecked(object sender, RoutedEventArgs e)
        {
            // Events raised while the XAML sets the initial IsChecked state arrive before
            // initialization and are ignored.
            if (!this.IsInitialized) { return; }
            grProxy.IsEnabled = false;
            // Unchecking the proxy unlocks the tunnel checkbox but keeps its current value.
            chkProtectCalls.IsEnabled = true;
            ProxyChanged = !ProxyChanged;
        }

        private void chkUseProxy_Checked(object sender, RoutedEventArgs e)
        {
            if (!this.IsInitialized) { return; }
            grProxy.IsEnabled = true;
            // Using a proxy forces the tunnel on and locks it, so btnOk_Click will enable the
            // tunnel too if it was off.
            chkProtectCalls.IsEnabled = false;
            chkProtectCalls.IsChecked = true;
            ProxyChanged = !ProxyChanged;
        }

        private void txtPin1_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            string validCharacters = "0123456789";
            // This is the same single-digit filter as the port box. Multi-character input such as
            // a paste is rejected whole.
            int i = e.Text.Length == 1 ? validCharacters.IndexOf(e.Text[0]) : -1;
            if (i == -1) { e.Handled = true; }
        }

        private void txtPin1_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TextBox t = sender as TextBox;
            if (t != null)
            {
                // A click on an unfocused PIN box only focuses it and is swallowed. Later clicks
                // reach the box normally.
                if (!t.IsKeyboardFocusWithin)
                {
                    e.Handled = true;
                    t.Focus();
                }
            }
        }

        private void txtPin1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            TextBox t = sender as TextBox;
            if (t != null)
            {
                // Selecting everything lets the next typed digit replace the box's content.
                t.SelectAll();
            }
        }

        private void txtPin1_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Once a box holds a character, focus moves to the next box. The fourth box hands
            // focus to btnEnd.
            if (txtPin1.Text.Length > 0) { txtPin2.Focus(); }
        }

        private void txtPin2_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (txtPin2.Text.Length > 0) { txtPin3.Focus(); }
        }

        private void txtPin3_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (txtPin3.Text.Length > 0) { txtPin4.Focus(); }
        }

        private void txtPin4_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (txtPin4.Text.Length > 0) { btnEnd.Focus(); }
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            tcLines.SelectedItem = tabViewLines;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // The label is always written. Registration changes only when the receive flag differs
            // from the stored one.
            selectedLine.account.label = txtEditDescription.Value;
            if (chkCanReceive.IsChecked != (selectedLine.account.canReceive == 1))
            {
                if (chkCanReceive.IsChecked == true)
                {
                    selectedLine.account.canReceive = 1;
                }
                else
                {
                    selectedLine.account.canReceive = 0;
                }
                IList<object> lines = core.getAccounts();
                PrinelioSipAccount current = null;
                foreach (object item in lines)
                {
                    current = item as PrinelioSipAccount;
                    // The matching core account is registered when receiving is turned on and
                    // unregistered when it is turned off.
                    if (current.UserName == selectedLine.account.user && current.Domain == selectedLine.account.domain)
                    {
                        if (selectedLine.account.canReceive == 0)
                        {
                            current.doUnregister();
                        }
                        else
                        {
                            current.doRegister();
                        }
                        break;
                    }
                }
            }

            txtEditDescription.Value = "";
            IsLineEdited = false;
            // The account is persisted before SetLines rebuilds the list, so the new label shows.
            // The rebuild also resets the selection to the first line.
            selectedLine.account.update();
            SetLines();
            tcLines.SelectedItem = tabViewLines;
            GlobalProperties.RestartLines = true;
        }

        private void btnShowPreview_Click(object sender, RoutedEventArgs e)
        {
            // The preview state toggles. Before it is shown, the window handle of the host created
            // in Window_Loaded is passed to core as its render target.
            if (!this.core.VideoPreviewEnable())
            {
                core.setVideoPreviewControl((uint)(int)this.videoControl.Handle);
                core.showVideoPreview();
            }
            else
            {
                core.hideVideoPreview();
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (this.core != null)
            {
                // The preview is stopped before the window closes, because its render target
                // belongs to this window.
                if (this.core.VideoPreviewEnable())
                {
                    this.core.hideVideoPreview();
                }
            }
        }

        private void cBxWebCams_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            bool videoPreview = false;
            // A running preview is stopped before the camera switch and shown again afterwards. A
            // preview that was off stays off.
            if (this.core.VideoPreviewEnable())
            {
                videoPreview = true;
                this.core.hideVideoPreview();
            }
            if (this.core != null)
            {
                this.core.setWebCam(cBxWebCams.SelectedValue.ToString());
                if (videoPreview) { this.core.showVideoPreview(); }
            }
        }
    }
}
