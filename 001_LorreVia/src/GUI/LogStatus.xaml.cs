/*
 * WPF user control that shows the current SIP line's status light, its receive mode, its name and
 * a popup menu of the stored lines. setSignalStatus records the engine account and core, shows an
 * error box on failure, and restarts a three-second timer each time the line state changes. When
 * the timer fires, OnTimedEvent moves onto the main window's dispatcher, reloads the stored line
 * from SQLite, updates the light and, when there are several lines, rebuilds the menu.
 * SetLogStatus builds the initial display from the stored lines. Picking a menu item makes that
 * line the default proxy and raises LineChanged.
 */
#pragma warning disable 1591

using System;
using System.Windows;

namespace LorreVia.GUI {
    
    
    /// <summary>
    /// LogStatus
    /// </summary>
    public partial class LogStatus : System.Windows.Controls.UserControl {
        
        #region Fields
        #pragma warning disable 169
		/// <summary>
		/// True while at most one line is shown; in that mode the line image is a plain background
		/// and pressing it opens no popup.
		/// </summary>
		private bool uniqueAccount = false;
 

        /// <summary>
        /// Last engine state reported through setSignalStatus, cast from account.State.
        /// </summary>
        public SignalStatus signal;
        /// <summary>
        /// Previous state, used to restart the timer only on a change; it starts at its default
        /// NONE (0), so a first NONE report starts nothing.
        /// </summary>
        private SignalStatus signalOld;
        private ZenveVel.PrinelioSipAccount updatedAccount;
        private ZenveVel.PrinelioCore coreAux;
        private System.Timers.Timer aTimer;

        // Create a trivial delegate
        public delegate void LineChangedHandler();
        // Actual event holder
        private LineChangedHandler lineChanged = null;

        /// <summary>
        /// Subscribers are combined into a single delegate field that lineChanged() invokes
        /// directly.
        /// </summary>
        public event LineChangedHandler LineChanged
        {
            // Note: I'm not worried about thread safety in this code
            add { lineChanged = (LineChangedHandler)Delegate.Combine(lineChanged, value); }
            remove { lineChanged = (LineChangedHandler)Delegate.Remove(lineChanged, value); }
        }

        #pragma warning restore 169
        #endregion
        
        #region Public Methods
        /// <summary>
        /// Write-only: it only swaps the receive-mode image and keeps no value.
        /// </summary>
        public bool CanReceive
        {
            set
            {
                if (value)
                {
                    Tools.Library.switchImage(imgCanReceive, "can_recive.png");
                }
                else
                {
                    Tools.Library.switchImage(imgCanReceive, "only_make.png");
                }
            }
        }
        
        public void setSignalStatus(ZenveVel.PrinelioSipAccount account, ZenveVel.PrinelioCore core, string message)
        {
            // OnTimedEvent and logMenu1_AccountSelected read these two fields later, so they must
            // be set before the timer fires or a menu item is picked.
            coreAux = core;
            updatedAccount = account;
            signal = (SignalStatus)account.State;
            // Restarting on each change delays the refresh: PROGRESS at t=0 then OK at t=1 gives
            // one refresh at t=4 showing OK, while a repeated report of the same state leaves the
            // running timer as it is.
            if (signal != signalOld)
            {
                signalOld = signal;
                aTimer.Stop();
                aTimer.Start();
            }

            if (signal == SignalStatus.FAILED)
            {
                string message2 = "";
                // Known engine messages are mapped to Spanish text for the user; any other text is
                // shown unchanged.
                switch (message)
                {
                    case "no response timeout":
                        message2 = "No hay respuesta de la red. Favor de verificar que exista conexión a internet";
                        break;
                    case "Wrong user name or password, go to the settings menu": //ForbiddendError - 403
                        message2 = "Usuario o Password Incorrecto";
                        break;
                    case "SIP server unreachable":
                        message2 = "Servidor SIP no disponible";
                        break;
                    case "Too many contacts":
                        message2 = "Tu equipo se ha conectado varias veces de diferentes lugares en un tiempo muy corto. Intenta de nuevo en 15 min.";
                        break;
                    default:
                        message2 = message;
                        break;
                }
                // The box is modal and appears on every FAILED report, including repeats of the
                // same state; its title holds the line's description and number.
                System.Windows.MessageBox.Show(message2, "Error en la línea " + account.Description + " (" + account.SipPhoneNumber + ")", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }
        #endregion
        
        #region Constructors
        
        public LogStatus()
        {
            this.InitializeComponent();
            logMenu1.AccountSelected += new LogMenu.AccountSelectedHandler(logMenu1_AccountSelected);

            // Create a timer with a three second interval.
            aTimer = new System.Timers.Timer();
            // Hook up the Elapsed event for the timer. 
            aTimer.Elapsed += OnTimedEvent;
            // Setting Enabled and then calling Stop leaves the timer idle until the first state
            // change restarts it.
            aTimer.Interval = 3000;
            aTimer.Enabled = true;
            aTimer.Stop();
        }

        private void OnTimedEvent(Object source, System.Timers.ElapsedEventArgs e)
        {
            // Stopping first makes each start give one refresh, even though AutoReset would
            // otherwise repeat the timer.
            aTimer.Stop();
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the method calls
            // itself again through the dispatcher, which blocks until the UI-thread run is done,
            // and then returns.
            if (!MainWindow.APP.Dispatcher.CheckAccess())
            {
                MainWindow.APP.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)(() => this.OnTimedEvent(source, e)));
                return;
            }

            // The stored row is looked up by user name and domain; with no row the light and the
            // menu stay as they were.
            var accountDB = Braletor.SQLite.LorreVia.SIPAccount.getAccount(updatedAccount.UserName, updatedAccount.Domain);
            if (accountDB == null)
                return;
            setSignalStatus(signal, accountDB.canReceive);
            // A registered line whose stored setting says it cannot receive is unregistered;
            // setSignalStatus below shows a cleared line that cannot receive with the good light.
            if (signal == SignalStatus.OK && accountDB.canReceive == 0)
            {
                updatedAccount.doUnregister();
            }

            // The menu is rebuilt from the engine's accounts only in multi-line mode.
            if (!uniqueAccount)
            {
                logMenu1.Clear();
                var accounts = coreAux.getAccounts();
                foreach (var account in accounts)
                {
                    var accountAux = account as ZenveVel.PrinelioSipAccount;
                    var acc = Braletor.SQLite.LorreVia.SIPAccount.getAccount(accountAux.UserName, accountAux.Domain);
                    // An engine account with no stored row ends the rebuild, keeping the items
                    // already added. The stored row count then picks the mode: 0 marks no lines
                    // connected, 1 switches to single-line mode, and more keeps the drop-down
                    // image.
                    if (acc == null)
                    {
                        int count = Braletor.SQLite.LorreVia.SIPAccount.getAccounts().Count;
                        if (count == 0)
                        {
                            Tools.GlobalProperties.NoLinesConnected = true;
                            break;
                        }
                        if (count == 1)
                        {
                            uniqueAccount = true;
                            Tools.Library.switchImage(imgLog, "line_no_drop_bg.png");
                        }
                        if (count > 1)
                        {
                            uniqueAccount = false;
                            Tools.Library.switchImage(imgLog, "line_drop_bg.png");
                        }
                        break;
                    }
                    LogItem logItem = new LogItem();
                    // Stored flags use 1 for true; any other value counts as false.
                    logItem.CanReceive = acc.canReceive == 1 ? true : false;
                    logItem.account = acc;
                    logItem.txtName.Text = accountAux.Description;
                    logItem.txtNumber.Text = accountAux.SipPhoneNumber;
                    logItem.IsDefault = accountAux.IsDefault;
                    logItem.LineStatus = accountAux.State;
                    logMenu1.AddItem(logItem);
                }
            }
        }

        /// <summary>
        /// Runs when a menu item is picked: it finds the engine account with the same user and
        /// domain and makes it the default proxy, then updates the display.
        /// </summary>
        private void logMenu1_AccountSelected(Braletor.SQLite.LorreVia.SIPAccount accountDB)
        {
            System.Collections.Generic.IList<object> listAccounts = coreAux.getAccounts();
            ZenveVel.PrinelioSipAccount account;
            foreach (object o in listAccounts)
            {
                account = o as ZenveVel.PrinelioSipAccount;
                if (account.UserName == accountDB.user && account.Domain == accountDB.domain)
                {
                    account.setDefaultProxy();
                    break;
                }
            }

            txtName.Text = accountDB.label;
            popup1.IsOpen = false;
            var uc = logMenu1.GetAll();
            // Only elements whose runtime type name is LogItem are changed. The chosen one is
            // marked default and every other item is cleared, so exactly one item shows as default
            // when the chosen row is in the menu.
            foreach (UIElement element in uc)
            {
                if(element.GetType().Name == "LogItem")
                {
                    if((element as LogItem).account == accountDB)
                    {
                        (element as LogItem).IsDefault = true;
                    }
                    else
                    {
                        (element as LogItem).IsDefault = false;
                    }
                }
            }
            // Receive mode comes from the chosen stored row, not from the engine account.
            this.CanReceive = accountDB.canReceive == 1 ? true : false;
            // lineChanged is null when no handler has subscribed to LineChanged, so this call needs
            // at least one subscriber.
            lineChanged();
        }

        private void imgLog_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // With a single line the image is not a drop-down, so presses are ignored.
            if (!uniqueAccount)
            {
                Tools.Library.switchImage(imgLog, "line_drop_pressed.png");
                if (!popup1.IsOpen)
                {
                    // Opening with StaysOpen set keeps the popup open until the user moves into
                    // the menu or off the image. Those handlers clear StaysOpen, so a later click
                    // outside closes it.
                    popup1.StaysOpen = true;
                }
                popup1.IsOpen = !popup1.IsOpen;
            }
        }

        private void imgLog_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (!uniqueAccount)
            {
                Tools.Library.switchImage(imgLog, "line_drop_bg.png");
            }
        }

        /// <summary>
        /// Rebuilds the display from the stored lines. It first resets to the no-line state, so
        /// with no stored rows it keeps "Sin linea", single-line mode and NoLinesConnected set to
        /// true.
        /// </summary>
        internal void SetLogStatus(ZenveVel.PrinelioCore core)
        {
            coreAux = core;
            Tools.Library.switchImage(imgLog, "line_no_drop_bg.png");
            this.txtName.Text = "Sin linea";
            this.txtNumber.Text = "";
            this.uniqueAccount = true;
            Tools.GlobalProperties.NoLinesConnected = true;
            logMenu1.Clear();
            var accounts = Braletor.SQLite.LorreVia.SIPAccount.getAccounts();
            if (accounts.Count == 0)
                return;

            int count = accounts.Count;
            // Only with two or more stored lines does the image become a drop-down and the menu
            // get items.
            if (count > 1)
            {
                Tools.Library.switchImage(imgLog, "line_drop_bg.png");
                uniqueAccount = false;
            }

            LogItem logItem;
            ZenveVel.PrinelioSipAccount account;
            foreach (var acc in accounts)
            {
                // Each stored line is matched to an engine account by user and domain; account is
                // reset to null after each miss, so it stays null when nothing matches.
                var listAccounts = coreAux.getAccounts();
                account = null;
                foreach (object o in listAccounts)
                {
                    account = o as ZenveVel.PrinelioSipAccount;
                    if (account.UserName == acc.user && account.Domain == acc.domain)
                    {
                        // Both branches stop the search; only a default engine account is made the
                        // default proxy.
                        if (account.IsDefault)
                        {
                            account.setDefaultProxy();
                            break;
                        }
                        break;
                    }
                    account = null;
                }
                // Any stored line clears the no-lines flag, whether or not an engine account
                // matched.
                LorreVia.Tools.GlobalProperties.NoLinesConnected = false;
                // The active stored line sets the name and receive mode; if several rows are
                // active, the last one wins.
                if (acc.active == 1)
                {
                    txtName.Text = acc.label;
                    CanReceive = acc.canReceive == 1 ? true : false;
                }
                if (count > 1)
                {
                    logItem = new LogItem();
                    logItem.account = acc;
                    logItem.txtName.Text = acc.label;
                    logItem.txtNumber.Text = acc.phone;
                    // The default mark comes from the stored active flag here, whereas
                    // OnTimedEvent uses the engine's IsDefault.
                    logItem.IsDefault = acc.active == 1 ? true : false;
                    // account is null when no engine line matches this stored line, which then
                    // shows as offline.
                    logItem.LineStatus = account == null ? (int)SignalStatus.NONE : account.State;
                    logItem.CanReceive = acc.canReceive == 1 ? true : false;
                    logMenu1.AddItem(logItem);
                }
            }
        }

        /// <summary>
        /// Clearing StaysOpen once the pointer is in the menu lets a click outside the popup close
        /// it.
        /// </summary>
        private void logMenu1_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            popup1.StaysOpen = false;
        }

        private void imgLog_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            popup1.StaysOpen = false;
        }

        /// <summary>
        /// Set Status signal
        /// </summary>
        /// <param name="NONE">Offline</param>
        /// <param name="PROGRESS">Conexion en progreso</param>
        /// <param name="OK">Conexion aceptada</param>
        /// <param name="CLEARED">Cierre de sesion</param>
        /// <param name="FAILED">Conexion fallida</param>
        internal void setSignalStatus(SignalStatus signalStatus, int canReceive)
        {
            // CLEARED depends on receive mode: a line that can receive shows offline, and one that
            // only makes calls shows the good light. Values outside the enum leave the image as it
            // is.
            switch (signalStatus)
            {
                case SignalStatus.NONE:
                    Tools.Library.switchImage(imgStatusLight, "status_offline.png");
                    break;
                case SignalStatus.PROGRESS:
                    Tools.Library.switchImage(imgStatusLight, "status_online_regular.png");
                    break;
                case SignalStatus.OK:
                    Tools.Library.switchImage(imgStatusLight, "status_online_good.png");
                    break;
                case SignalStatus.CLEARED:
                    if (canReceive == 1)
                    {
                        Tools.Library.switchImage(imgStatusLight, "status_offline.png");
                    }
                    else
                    {
                        Tools.Library.switchImage(imgStatusLight, "status_online_good.png");
                    }
                    break;
                case SignalStatus.FAILED:
                    Tools.Library.switchImage(imgStatusLight, "status_offline.png");
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Events Listening Methods
        
        #endregion
        
        #region Public Events
        #endregion

        /// <summary>
        /// Values match the engine's integer account state, which is cast straight to this enum and
        /// stored as an int in LogItem.LineStatus, so the numbers must not change.
        /// </summary>
        public enum SignalStatus
        {
            NONE = 0,
            PROGRESS = 1,
            OK = 2,
            CLEARED = 3,
            FAILED = 4,
        }
    }
}

#pragma warning restore 1591
