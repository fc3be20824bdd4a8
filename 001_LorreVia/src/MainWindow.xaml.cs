/*
 * Hosts the main phone window: it fits its width to whichever panels are open, routes menu,
 * keyboard and left-bar input to the options and right-panel controls, and hides to the tray
 * instead of closing unless an explicit exit was requested. The constructor reads hardware and OS
 * info and the stored configuration, and sets up the tray icon. The core is created in LoadCore on
 * the first activation, and its call and registration events feed back into the panels. Core
 * callbacks are moved onto the UI thread through the static APP instance's Dispatcher. The
 * CloseApp flag decides whether Window_Closing really shuts down (ending any call and disposing
 * the core) or only minimizes.
 */
using LorreVia.Tools;
using ZenveVel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using Braletor.SQLite.LorreVia;
using LorreVia.WebServices;
using LorreVia.GUI.Forms;
using LorreVia.GUI;
using Microsoft.Win32;
namespace LorreVia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Guards LoadCore so that it runs only on the first Activated event.
        /// </summary>
        bool coreLoaded = false;
        /// <summary>
        /// Stays null until LoadCore runs, so code that runs before the first activation cannot use
        /// it.
        /// </summary>
        PrinelioCore core;

        /// <summary>
        /// Set at the start of the second constructor block. Event handlers use it to reach the UI
        /// Dispatcher when they are called from another thread.
        /// </summary>
        public static MainWindow APP;

        public SIPAccount sipConfig;
        public Configuration appConfig;
        public InetProxy proxyConfig;
        public string remoteAddress;
        PrinelioCall call;
        public List<PrinelioSipAccount> listSIPAcounts;
        /// <summary>
        /// Records the last view chosen in the left bar. Keyboard routing, ReloadLists and
        /// ctrlRightPanel_Hide all choose their behaviour from it. It starts on the keypad.
        /// </summary>
        LeftBar.Option optionSelected = LeftBar.Option.KEYPAD;

        /// <summary>
        /// Polls activation status while GlobalProperties.WaitingActivation is set. It is created
        /// either in LoadCore or after Settings closes.
        /// </summary>
        DispatcherTimer timer;

        public MainWindow()
        {
            // Hardware and OS info are read first, because the XP width checks further down depend
            // on GlobalProperties.OSInfo.
            try
            {
                GetProcesorID();
                GetOSInfo();
            }
            catch (Exception exx)
            {
                MessageBox.Show(exx.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                // The core has not been created at this point, since LoadCore only runs on
                // activation, so Window_Closing is told to skip disposing it. CloseApp makes Close
                // a real exit instead of a minimize.
                GlobalProperties.AvoidDisposePrinelioCore = true;
                CloseApp = true;
                this.Close();
            }

            try
            {
                APP = this;
                InitializeComponent();

                // The what's-new dialog is modal, so construction waits until the user closes it.
                if (GlobalProperties.ShowWhatsNew)
                {
                    WhatsNew whatsnew = new WhatsNew();
                    whatsnew.ShowDialog();
                }

                GlobalProperties.RestartApp = false;

                // Starts in the narrow keypad-only layout. Setting Max, Width and Min to the same
                // value pins the width, so the user cannot resize it.
                if (GlobalProperties.OSInfo == "XP")
                {
                    this.MaxWidth = 282;
                    this.Width = 282;
                    this.MinWidth = 282;
                }

                Braletor.Common.Tools.Debug.echo("Search DB on path: " + Environment.CurrentDirectory + "\\Database\\prinelio_conmigo.s3db");

                Braletor.Common.Tools.Debug.echo("-<Get Config>--");
                // Configuration is loaded before the top bar's ProtectCall is set, because that
                // value comes from appConfig.tunnel.
                appConfig = Configuration.getConfiguration();
                Phone.restore();
                SIPAccount.restore();
                ctrlTopBar.ProtectCall = appConfig.tunnel;
                Braletor.Common.Tools.Debug.echo("-<Config Set>--");

            }
            catch (Exception exx)
            {
                Braletor.Common.Tools.Debug.echo("\n--------------- error:\n" + exx.ToString());
                MessageBox.Show("La base de datos no se ha encontrado o está dañada, la aplicación se cerrará", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                // Treated like a startup failure: a missing or damaged database closes the window
                // without disposing the core.
                GlobalProperties.AvoidDisposePrinelioCore = true;
                CloseApp = true;
                this.Close();
            }

            try
            {
                CustomeLog.writeLog("eneable TrayBar Icon");
                //Create the trayIcon
                components = new System.ComponentModel.Container();
                // Both the icon click and the first context-menu item restore the window through
                // notifyClickEvent. The second menu item performs a real exit.
                this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
                this.notifyIcon.Click += new System.EventHandler(notifyClickEvent);

                System.Windows.Forms.ContextMenu contextMenu1 = new System.Windows.Forms.ContextMenu();
                System.Windows.Forms.MenuItem menuItem1 = new System.Windows.Forms.MenuItem();
                System.Windows.Forms.MenuItem menuItem2 = new System.Windows.Forms.MenuItem();

                // Initialize contextMenu1
                contextMenu1.MenuItems.AddRange(
                        new System.Windows.Forms.MenuItem[] { menuItem1, menuItem2 });

                // Initialize menuItem1
                menuItem1.Index = 0;
                menuItem1.Text = "A&brir";
                menuItem1.Click += new System.EventHandler(this.notifyClickEvent);

                // Initialize menuItem2
                menuItem2.Index = 1;
                menuItem2.Text = "C&errar";
                menuItem2.Click += new System.EventHandler(this.closeEvent);

                // Set options for the NotifyIcon.
                this.notifyIcon.ContextMenu = contextMenu1;
                this.notifyIcon.Icon = LorreVia.Properties.Resources.menu_icon;
                this.notifyIcon.Text = "LorreVia";
                this.notifyIcon.BalloonTipText = "LorreVia";
                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(isVisibleChangeEvent);
                this.StateChanged += new System.EventHandler(this.stateChangedEvent);
                // Taken as the starting reference for the tray logic. The icon stays hidden until
                // isVisibleChangeEvent shows it.
                storedWindowState = WindowState;
                notifyIcon.Visible = false;
            }
            catch (Exception exx)
            {
                MessageBox.Show(exx.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            // Registers for power-mode changes, which are handled by
            // SystemEvents_PowerModeChanged.
            Microsoft.Win32.SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged; ;
        }

        /// <summary>
        /// Power events can arrive off the UI thread. If so, the handler calls itself again through
        /// a synchronous Dispatcher.Invoke and returns. The same pattern is used by several
        /// handlers below.
        /// </summary>
        void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            if (!APP.Dispatcher.CheckAccess()) { APP.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate
            {
                this.SystemEvents_PowerModeChanged(sender, e);
            })); return; }
            // On resume from suspend, the window sets RestartApp and takes the explicit-exit path,
            // so the core is disposed in Window_Closing.
            if (e.Mode == PowerModes.Resume)
            {
                GlobalProperties.RestartApp = true;
                CloseApp = true;
                this.Close();

            }
        }

        private void GetOSInfo()
        {
            GlobalProperties.OSInfo = Library.getOSInfo();
        }

        /// <summary>
        /// When false, closing the window only minimizes it to the tray. Every path that really
        /// exits sets this flag first.
        /// </summary>
        bool CloseApp = false;
        /// <summary>
        /// Minimizing hides the taskbar button and shows the tray balloon for 1500 ms, so the
        /// window survives only as the tray icon.
        /// </summary>
        private void stateChangedEvent(object sender, EventArgs e)
        {
            if (WindowState == WindowState.Minimized)
            {
                ShowInTaskbar = false;
                if (notifyIcon != null)
                {
                    notifyIcon.ShowBalloonTip(1500);
                }
            }
            storedWindowState = WindowState;
        }
        /// <summary>
        /// The tray icon is shown when the last recorded state was Normal and hidden otherwise. The
        /// null checks cover the time after Window_Closing has disposed it.
        /// </summary>
        private void isVisibleChangeEvent(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (storedWindowState == WindowState.Normal && notifyIcon != null)
            {
                notifyIcon.Visible = true;
            }
            else
            {
                if (notifyIcon != null)
                    notifyIcon.Visible = false;
            }
        }
        /// <summary>
        /// Restores the window from the tray. The Normal state is written to both WindowState and
        /// storedWindowState.
        /// </summary>
        private void notifyClickEvent(Object sender, EventArgs e)
        {
            ShowInTaskbar = true;
            storedWindowState = WindowState = WindowState.Normal;
        }
        private void closeEvent(Object sender, EventArgs e)
        {
            CloseApp = true;
            this.Close();
        }

        /// <summary>
        /// Stores the hardware ID in GlobalProperties. Any exception goes to the first constructor
        /// catch, which shuts the app down.
        /// </summary>
        private static void GetProcesorID()
        {
            HardwareHelper hh = new HardwareHelper();
            GlobalProperties.ProcessorID = hh.GetHardwareID();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// The source of a registration event is the account (line) it concerns. It is passed on
        /// with the core and message so the status control can update that line's signal.
        /// </summary>
        private void core_OnSipRegister(object source, string message)
        {
            PrinelioSipAccount line = (PrinelioSipAccount)source;
            ctrlTopBar.ctrlLogStatus.setSignalStatus(line, core, message);

        }
        /// <summary>
        /// A close only goes ahead when CloseApp is set. Any active call is ended first, then the
        /// core is disposed unless startup failed. Errors in either step are swallowed so the
        /// shutdown still completes.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (CloseApp)
            {
                #region CLEAR_LIB
                if (GlobalProperties.OnCall)
                {
                    try
                    {
                        ctrlRightPanel.ctrlCallControl.EndCall();
                    }
                    catch { }
                }
                if (!GlobalProperties.AvoidDisposePrinelioCore)
                {
                    try
                    {
                        core.Dispose();
                    }
                    catch { }
                }
                #endregion

                #region Dispose
                // Disposed here so the icon leaves the tray when the window closes. It is set to
                // null so the tray handlers skip it.
                notifyIcon.Dispose();
                notifyIcon = null;
                #endregion
                e.Cancel = false;
            }
            else
            {
                // A close without CloseApp, such as the title-bar button, becomes a minimize.
                // stateChangedEvent then sends the window to the tray.
                this.WindowState = WindowState.Minimized;
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Outgoing calls open call control in outgoing mode (false) and widen the window. Incoming
        /// calls reach the same panel with true, through incoming_CallAcepted.
        /// </summary>
        private void onOutgoingCall(object value)
        {
            PrinelioCall callv = (PrinelioCall)value;
            ctrlRightPanel.ShowCallControl(callv, false);
            ShowRightPanel();
        }

        /// <summary>
        /// Shows a separate topmost window for each incoming call. The call only reaches the right
        /// panel if the user accepts it there.
        /// </summary>
        private void onIncomingCall(object value)
        {

            PrinelioCall call = (PrinelioCall)value;
            if (!APP.Dispatcher.CheckAccess()) { APP.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate
            {
                this.onIncomingCall(value);
            })); return; }

            IncomingCall incoming = new IncomingCall();
            incoming.Call = call;
            incoming.CallAcepted += new IncomingCall.CallAceptedHandler(incoming_CallAcepted);
            incoming.Topmost = true;
            incoming.Show();
        }

        void incoming_CallAcepted(PrinelioCall call)
        {
            if (!APP.Dispatcher.CheckAccess()) { APP.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate
            {
                this.incoming_CallAcepted(call);
            })); return; }
            ctrlRightPanel.ShowCallControl(call, true);
            ShowRightPanel();
        }


        /// <summary>
        /// Ignored while no line is connected. Otherwise all four option views are closed and the
        /// right panel collapsed before the chosen view is shown, so only one view is open at a
        /// time. HideRightPanel keeps the panel during a call.
        /// </summary>
        private void leftBar1_OptionClick(LeftBar.Option o)
        {
            if (!APP.Dispatcher.CheckAccess()) { APP.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate
            {
                this.leftBar1_OptionClick(o);
            })); return; }
            if (!GlobalProperties.NoLinesConnected)
            {
                optionSelected = o;
                ctrlOptions.CloseDialer();
                ctrlOptions.CloseContacts();
                ctrlOptions.CloseRecent();
                ctrlOptions.CloseFavorite();
                HideRightPanel();
                switch (o)
                {
                    case LeftBar.Option.KEYPAD:
                        ctrlOptions.ShowDialer();
                        break;
                    case LeftBar.Option.CONTACTS:
                        ctrlOptions.ShowContacts();
                        break;
                    case LeftBar.Option.RECENT:
                        ctrlOptions.ShowRecent();
                        break;
                    case LeftBar.Option.FAVORITE:
                        ctrlOptions.ShowFavorite();
                        break;
                    default:
                        break;
                }
            }
        }

        private void mnAyuda_Click(object sender, RoutedEventArgs e)
        {

        }
        private void ctrlOptions_RecentClik(Call contact)
        {
            ctrlRightPanel.ShowContactOptions(contact);
            ctrlRightPanel.ctrlContactOptions.Visibility = Visibility.Visible;
            ShowRightPanel();
        }
        /// <summary>
        /// Widens the window only if it is narrower than 570. For example, at 286 it grows to 575
        /// (571 on XP), but at 807 with video open it is left as it is, so opening a panel does not
        /// cut off the video area.
        /// </summary>
        private void ShowRightPanel()
        {
            if (!APP.Dispatcher.CheckAccess()) { APP.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate
            {
                this.ShowRightPanel();
            })); return; }

            if (this.MaxWidth < 570)
            {
                if (GlobalProperties.OSInfo == "XP")
                {
                    this.MaxWidth = 571;
                    this.Width = 571;
                    this.MinWidth = 571;
                }
                else
                {
                    this.MaxWidth = 575;
                    this.Width = 575;
                    this.MinWidth = 575;
                }
            }
        }
        /// <summary>
        /// Does nothing during a call, so the call control stays visible. Otherwise the panel
        /// returns to its default content and the window goes back to 286 (282 on XP). MinWidth is
        /// lowered before Width, so the new width is not held up by the old minimum.
        /// </summary>
        private void HideRightPanel()
        {
            if (!APP.Dispatcher.CheckAccess()) { APP.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate
            {
                this.HideRightPanel();
            })); return; }
            if (!GlobalProperties.OnCall)
            {
                ctrlRightPanel.ShowDefaultPanel();

                if (GlobalProperties.OSInfo == "XP")
                {
                    this.MaxWidth = 282;
                    this.Width = 282;
                    this.MinWidth = 282;
                }
                else
                {
                    this.MinWidth = 286;
                    this.Width = 286;
                    this.MaxWidth = 286;
                }
            }
        }
        private void ctrlOptions_AddContact_Click()
        {
            ctrlRightPanel.ShowEditContactInmediatly();
            ShowRightPanel();
        }

        /// <summary>
        /// When reload is set, the list behind the current option is refreshed. For the keypad, the
        /// dialer text is read before CancelAddPhone and written back afterwards, so a number being
        /// typed survives whatever that call does to the field.
        /// </summary>
        private void ctrlRightPanel_Hide(bool reload)
        {
            if (reload)
            {
                switch (optionSelected)
                {
                    case LeftBar.Option.CONTACTS:
                        this.ctrlOptions.ctrlContacts.LoadContacts("");
                        break;
                    case LeftBar.Option.RECENT:
                        this.ctrlOptions.ctrlRecent.LoadContacts();
                        this.ctrlOptions.ctrlContacts.CancelAddPhone();
                        break;
                    case LeftBar.Option.KEYPAD:
                        string phonenumber = ctrlOptions.ctrlDialer.txtNumber.Text;
                        ctrlOptions.ctrlContacts.CancelAddPhone();
                        ctrlOptions.ctrlDialer.txtNumber.Text = phonenumber;
                        break;
                    default:
                        break;
                }
            }
            HideRightPanel();
        }

        /// <summary>
        /// Key releases go to the dialer whenever the keypad view is selected, with no check for an
        /// active call.
        /// </summary>
        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            switch (optionSelected)
            {
                case LeftBar.Option.KEYPAD:
                    ctrlOptions.ctrlDialer.KeyPressedUp(e.Key);
                    break;
                default:
                    break;
            }
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // During a call with the in-call dialer open, key presses go to call control.
            // Otherwise they go to the main dialer, but only in the keypad view.
            if (GlobalProperties.OnCall && ctrlRightPanel.ctrlCallControl.DialerShowed)
            {
                ctrlRightPanel.ctrlCallControl.KeyPressedDown(e.Key);
            }
            else
            {
                switch (optionSelected)
                {
                    case LeftBar.Option.KEYPAD:
                        ctrlOptions.ctrlDialer.KeyPressedDown(e.Key);
                        break;
                    default:
                        break;
                }
            }
        }

        private void mnSettings_Click(object sender, RoutedEventArgs e)
        {
            ShowSettings();
        }
        /// <summary>
        /// Does nothing during a call. With ConfigNewLine set, the dialog opens on the first step
        /// of adding a line with the phone number field focused; otherwise it receives the core and
        /// lists the existing lines. Everything after ShowDialog runs once the modal dialog closes.
        /// </summary>
        private void ShowSettings(bool ConfigNewLine = false)
        {
            if (GlobalProperties.OnCall)
                return;

            Settings settings = new Settings();

            if (ConfigNewLine)
            {
                settings.tcMain.SelectedItem = settings.tabLines;
                settings.tcLines.SelectedItem = settings.tabStep1;
                settings.txtPhoneNumber.Focus();
            }
            else
            {
                settings.core = core;
                settings.SetLines();
            }

            settings.ShowDialog();

            // Settings can request a full restart, which closes the window through the
            // explicit-exit path; nothing else runs on the closed window.
            if (GlobalProperties.RestartApp)
            {
                CloseApp = true;
                this.Close();
                return;
            }
            // The tunnel setting may have changed in the dialog, so the top bar is refreshed from
            // appConfig.
            ctrlTopBar.ProtectCall = appConfig.tunnel;

            // A new timer is created on each visit while activation is pending; the earlier one is
            // stopped first, as timer_Tick only ever stops the latest.
            if (GlobalProperties.WaitingActivation)
            {
                if (timer != null)
                    timer.Stop();
                timer = new DispatcherTimer();
                timer.Tick += new EventHandler(timer_Tick);
                timer.Interval = new TimeSpan(0, 0, 0, 1, 0);
                timer.Start();
            }
            // The flag is cleared before the line status is rebuilt so the refresh runs once. If
            // no line is left connected afterwards, the user is warned and the app restarts
            // through the explicit-exit path.
            if (GlobalProperties.RestartLines)
            {
                GlobalProperties.RestartLines = false;
                //restart lines
                ctrlTopBar.ctrlLogStatus.SetLogStatus(core);
                if (GlobalProperties.NoLinesConnected)
                {
                    MessageBox.Show("Debe dar de alta al menos una línea Prinelio para utilizar la aplicación", "Advertencia",MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                    GlobalProperties.RestartApp = true;
                    CloseApp = true;
                    Close();
                }

            }
            ReloadLists();
        }

        /// <summary>
        /// The timer is stopped first, so no new tick arrives while the web-service calls below run
        /// on the UI thread. A failed check, or a failed line-config fetch, restarts it with a
        /// 10-second interval instead of the initial 1 second.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();

            bool activated = WebServicesHandler.CheckActivationStatus();
            if (activated)
            {
                //1- get the config for the new line
                bool ok = WebServicesHandler.GetLineConfig(false);
                if (ok)
                {
                    // When activation succeeds, the waiting flag is cleared, line status
                    // refreshed, the keypad enabled and tunnel forced to 1. The timer stays
                    // stopped, which ends the polling.
                    GlobalProperties.WaitingActivation = false;
                    ctrlTopBar.ctrlLogStatus.SetLogStatus(core);

                    leftBar1.KeyPadOn = true;
                    appConfig.tunnel = 1;
                    ctrlTopBar.ProtectCall = appConfig.tunnel;

                    System.Windows.MessageBox.Show("Se ha dado de alta una nueva lína Prinelio.", "Línea Prinelio registrada", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                {
                    timer.Interval = new TimeSpan(0, 0, 0, 10, 0);
                    timer.Start();
                }
            }
            else
            {
                timer.Interval = new TimeSpan(0, 0, 0, 10, 0);
                timer.Start();
            }
        }

        private void ctrlOptions_ShowContactDetail(Braletor.SQLite.LorreVia.Contact contact)
        {
            ShowRightPanel();
            ctrlRightPanel.ShowContactDetailInmediatly(contact);
        }

        private void ctrlRightPanel_AddToContact(string phonenumber, int type, LeftBar.Option option)
        {
            HideRightPanel();
            ctrlOptions.ShowContacts();
            ctrlOptions.ctrlContacts.AddToContact(phonenumber, type, option);
        }

        /// <summary>
        /// With no contact, the editor is initialized as a new contact from the phone number and
        /// type. Otherwise the number is applied to the given contact.
        /// </summary>
        private void ctrlOptions_ShowContactEdit(Braletor.SQLite.LorreVia.Contact contact, string phonenumber, int type)
        {
            ShowRightPanel();
            if (contact == null)
            {
                this.ctrlRightPanel.ctrlEditContact.InitializeData(phonenumber, type);
            }
            else
            {
                this.ctrlRightPanel.ctrlEditContact.InitializeData(contact, phonenumber, type);
            }
            ctrlRightPanel.ShowEditContact(false);

        }
        private void mnExit_Click(object sender, RoutedEventArgs e)
        {
            CloseApp = true;
            Close();
        }

        /// <summary>
        /// The handler unsubscribes itself after the first run. coreLoaded also keeps LoadCore from
        /// running twice.
        /// </summary>
        private void Window_Activated(object sender, EventArgs e)
        {
            if (!coreLoaded)
            {
                coreLoaded = true;
                LoadCore();
                this.Activated -= Window_Activated;
            }
        }
        /// <summary>
        /// Call event handlers are attached before initialize and the registration handler after
        /// it. Then one of three branches runs: poll for activation, ask for a first line through
        /// Settings, or enable the keypad. Exceptions are only logged, so the window stays open
        /// without a working core.
        /// </summary>
        private void LoadCore()
        {
            Braletor.Common.Tools.Debug.echo("----- <Loaded>");

            try
            {
                Braletor.Common.Tools.Debug.echo("init Core");
                core = PrinelioCore.getInstance();
                core.OnIncomingCall += new ZenveVel.CallState.IncomingReceivedEventHandler(onIncomingCall);
                core.OnOutgoingCall += new ZenveVel.CallState.OutgoingInitEventHandler(onOutgoingCall);

                core.initialize();
                core.setUserAgent("PrinelioConmigo/" + Library.getOSName(), "3.0");
                core.setRing(".\\audio\\oldphone.wav");
                core.setRingback(".\\audio\\ringback.wav");

                core.OnSipRegister += new ZenveVel.RegisterState.SipRegisterEventHandler(core_OnSipRegister);
                ctrlTopBar.ctrlLogStatus.SetLogStatus(core);

                if (GlobalProperties.WaitingActivation)
                {
                    timer = new DispatcherTimer();
                    timer.Tick += new EventHandler(timer_Tick);
                    timer.Interval = new TimeSpan(0, 0, 0, 1, 0);
                    timer.Start();
                }
                else if (GlobalProperties.NoLinesConnected)
                {
                    MessageBox.Show("Debe dar de alta al menos una línea Prinelio para utilizar la aplicación", "Advertencia",MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                    ShowSettings(true);
                }
                else
                {
                    this.leftBar1.KeyPadOn = true;
                }
            }
            catch (Exception exx)
            {
                Braletor.Common.Tools.Debug.echo("--------------- error:\n" + exx.ToString());
            }
            Braletor.Common.Tools.Debug.echo("----- </Loaded>");
        }

        private void mnAbout_Click(object sender, RoutedEventArgs e)
        {
            if (!GlobalProperties.OnCall)
            {
                About about = new About();
                about.ShowDialog();
            }
        }
        private void ctrlOptions_HideRightPanel()
        {
            HideRightPanel();
        }

        private void mnRestart_Click(object sender, RoutedEventArgs e)
        {
            // Re-registers each account by unregistering and then registering it. The loop bound
            // is read once, and the inner check skips indexes beyond the current count.
            IList<object> accounts = core.getAccounts();
            PrinelioSipAccount line = null;

            for (int i = 0, size = accounts.Count; i < size; i++)
            {
                if (i < accounts.Count)
                {
                    line = accounts[i] as PrinelioSipAccount;
                    line.doUnregister();
                    line.doRegister();
                }
            }
        }

        /// <summary>
        /// The last window state seen. stateChangedEvent and notifyClickEvent update it, and
        /// isVisibleChangeEvent reads it to decide whether the tray icon is shown.
        /// </summary>
        public System.Windows.WindowState storedWindowState;

        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.ComponentModel.IContainer components;

        private void ctrlTopBar_LineChanged()
        {
            ReloadLists();
        }

        /// <summary>
        /// Reloads only the recent or favorite list, depending on optionSelected. The contacts and
        /// keypad views are left as they are.
        /// </summary>
        private void ReloadLists()
        {
            switch (optionSelected)
            {
                case LeftBar.Option.CONTACTS:
                    break;
                case LeftBar.Option.RECENT:
                    ctrlOptions.ctrlRecent.LoadContacts();
                    break;
                case LeftBar.Option.FAVORITE:
                    ctrlOptions.ctrlFavorite.LoadContacts();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Switches between the video layout at 807 (803 on XP) and the call-panel layout at 575
        /// (571 on XP). XP widths are 4 less in every layout. Refresh then forces a render pass so
        /// the new width shows at once.
        /// </summary>
        private void ctrlRightPanel_ShowVideo(bool enable)
        {
            if (enable)
            {
                if (GlobalProperties.OSInfo == "XP")
                {
                    this.MaxWidth = 803;
                    this.Width = 803;
                    this.MinWidth = 803;
                }
                else
                {
                    this.MaxWidth = 807;
                    this.Width = 807;
                    this.MinWidth = 807;
                }
            }
            else
            {
                if (GlobalProperties.OSInfo == "XP")
                {
                    this.MaxWidth = 571;
                    this.Width = 571;
                    this.MinWidth = 571;
                }
                else
                {
                    this.MaxWidth = 575;
                    this.Width = 575;
                    this.MinWidth = 575;
                }
            }
            this.Refresh();
        }

        /// <summary>
        /// Runs a nested dispatcher loop until a Background-priority callback clears the frame's
        /// Continue flag. Everything queued at a higher priority, including layout and render, is
        /// processed before this returns.
        /// </summary>
        internal static void DoEvents()
        {
            DispatcherFrame frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new
                SendOrPostCallback(
                    delegate(object arg)
                    {
                        var f = arg as DispatcherFrame;
                        f.Continue = false;
                    }
                ), frame);
            Dispatcher.PushFrame(frame);
        }
    }

    public static class ExtensionMethods
    {
        /// <summary>
        /// Blocks until an empty delegate runs at Render priority, so pending work at Render
        /// priority or higher is processed before this returns.
        /// </summary>
        public static void Refresh(this UIElement uiElement)
        {
            uiElement.Dispatcher.Invoke(DispatcherPriority.Render, EmptyDelegate);
        }
        private static Action EmptyDelegate = delegate() { };
    }
}
