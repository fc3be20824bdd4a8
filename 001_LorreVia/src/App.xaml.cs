/*
 * Runs the whole startup sequence inside the App constructor and ends it with an explicit
 * Shutdown, so the application lives only as long as the dialogs opened here. It first makes sure
 * the per-user data folder and its copy of the database exist. It then handles other running
 * copies of the same process, checks the database version and reads a hardware ID. Next it shows
 * the welcome dialog when no accounts are stored, then the main window when accounts exist or
 * activation is pending. Flags in GlobalProperties (RestartApp, ShowWhatsNew, WaitingActivation)
 * carry results between these steps, App_Exit and code elsewhere.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows;
using LorreVia.GUI.Forms;
using LorreVia.Tools;
using LorreVia.WebServices;
using Braletor.SQLite.LorreVia;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;

namespace LorreVia
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        #region Constructor
        public App()
        {
            try
            {
                // With OnExplicitShutdown, closing the welcome or main dialog does not end the
                // application, so every exit path here must call Shutdown itself.
                ShutdownMode = ShutdownMode.OnExplicitShutdown;
                InitialPathValidation();
                try
                {
                    Process tempCurrentProcess = Process.GetCurrentProcess();
                    // A same-named process may be an earlier instance that is still closing, so
                    // the code waits 2 seconds and counts again before treating it as a duplicate.
                    if (Process.GetProcessesByName(tempCurrentProcess.ProcessName, tempCurrentProcess.MachineName).Length > 1)
                        Thread.Sleep(2000);
                    if (Process.GetProcessesByName(tempCurrentProcess.ProcessName, tempCurrentProcess.MachineName).Length > 1)
                    {
                        // This list includes the current process, which the loop skips by
                        // comparing Id.
                        Process[] processes = Process.GetProcessesByName(tempCurrentProcess.ProcessName, tempCurrentProcess.MachineName);
                        // Answering Yes kills every other instance and lets startup continue;
                        // answering No shuts this instance down.
                        if (MessageBox.Show("LorreVia ya se encuentra ejecutándose. ¿Desea forzar el cierre y reiniciar la aplicación?", "Atención", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                        {
                            foreach (Process p in processes)
                            {
                                if (p.Id != tempCurrentProcess.Id)
                                {
                                    try
                                    {
                                        p.Kill();
                                    }
                                    catch
                                    {
                                        // If a process cannot be killed, RestartApp makes App_Exit
                                        // relaunch the application once this instance has shut
                                        // down.
                                        GlobalProperties.RestartApp = true;
                                        Shutdown();
                                        return;
                                    }
                                }
                            }
                        }
                        else
                        {
                            Shutdown();
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    Shutdown();
                    return;
                }

                // Startup stops when the database is newer than the app; an older database is
                // updated first (see DBVersionOK).
                if (!DBVersionOK())
                {
                    Shutdown();
                    return;
                }
                try
                {
                    GetProcesorID();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    Shutdown();
                    return;
                }

                GlobalProperties.NoLinesConnected = true;
                // With no stored accounts the welcome dialog runs first; after it closes, the main
                // window opens only if WaitingActivation is set or this same list has gained
                // entries.
                var accounts = SIPAccount.getAccounts();
                if (accounts.Count == 0)
                {
                    try
                    {
                        // A failed check only shows a warning, but an exception thrown by the
                        // check ends startup.
                        if (!Library.IsNetworkAvailable(10000000))
                            MessageBox.Show("La aplicación encontró problemas para conectarse a internet, es posible que no pueda realizar el registro satisfactoriamente.", "Sin conexión a internet", MessageBoxButton.OK, MessageBoxImage.Error);

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        Shutdown();
                        return;
                    }
                    var welcomeForm = new WelcomeLogIn();
                    welcomeForm.ShowDialog();
                }
                if (GlobalProperties.WaitingActivation || accounts.Count > 0)
                {
                    // Phones still pending are sent for a status check before the main window
                    // opens; a null or empty list skips the call.
                    var pendingToCheck = Phone.PhonesCheckACPending();
                    if (pendingToCheck != null && pendingToCheck.Count > 0)
                        WebServicesHandler.CheckPhoneNumberStatus(pendingToCheck);

                    GlobalProperties.WaitingActivation = false;
                    var mainwindow = new MainWindow();
                    mainwindow.ShowDialog();
                }
                // Reached once the main window closes, or directly when no window was opened.
                Shutdown();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error crítico", MessageBoxButton.OK, MessageBoxImage.Error);
                MessageBox.Show("Favor de reiniciar la aplicación, si el problema persiste será necesario reinstalar el LorreVia y/o sus prerequisitos.",
                                "Error crítico", MessageBoxButton.OK, MessageBoxImage.Error);
                Shutdown();
            }
        }
        #endregion Constructor

        #region Methods
        /// <summary>
        /// Returns true when the app and database versions match. It returns false, after a
        /// message, when the app is older. When the app is newer, it calls updateDB with the
        /// current database version, sets ShowWhatsNew and returns true. For example, app 5 and
        /// database 3 lead to updateDB(3) and true.
        /// </summary>
        private bool DBVersionOK()
        {
            var DBVersion = VersionControl.getVersion();

            if (GlobalProperties.AppVersion == DBVersion)
            {
                return true;
            }
            if (GlobalProperties.AppVersion < DBVersion)
            {
                MessageBox.Show(
                    "La versión de la base de datos no coincide con la versión de LorreVia de su equipo. Favor de instalar la versión mas reciente de LorreVia.",
                    "Versión incorrecta", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            VersionControl.updateDB(DBVersion);
            GlobalProperties.ShowWhatsNew = true;
            return true;
        }

        /// <summary>
        /// Any exception from the helper propagates to the constructor, which shows it and shuts
        /// down.
        /// </summary>
        private static void GetProcesorID()
        {
            HardwareHelper tempHelper = new HardwareHelper();
            GlobalProperties.ProcessorID = tempHelper.GetHardwareID();
        }
        #endregion Methods

        #region EventHandlers

        /// <summary>
        /// Relaunches the application on exit when RestartApp was set during startup.
        /// </summary>
        private void App_Exit(object sender, ExitEventArgs e)
        {
            if (GlobalProperties.RestartApp)
                System.Windows.Forms.Application.Restart();
        }

        /// <summary>
        /// The Database and Log subfolders are created only together with a missing root folder.
        /// The shipped database is copied in only when the per-user copy is absent, and that copy
        /// also sets ShowWhatsNew. A copy failure propagates to the constructor's outer catch.
        /// </summary>
        private void InitialPathValidation()
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string prinelioPath = Path.Combine(folder, "PRINELIO", "Softphone");
            if (!Directory.Exists(prinelioPath))
            {
                Directory.CreateDirectory(prinelioPath);
                Directory.CreateDirectory(prinelioPath + @"\Database");
                Directory.CreateDirectory(prinelioPath + @"\Log");
            }
            // The source path is built from Environment.CurrentDirectory, not from the
            // executable's folder.
            string originalPath = Path.Combine(Environment.CurrentDirectory + @"\Database\prinelio_conmigo.s3db");
            string operPath = Path.Combine(prinelioPath, @"Database\prinelio_conmigo.s3db");
            if (!File.Exists(operPath))
            {
                GlobalProperties.ShowWhatsNew = true;
                File.Copy(originalPath, operPath);
            }
        }
        #endregion EventHandlers
    }
}
