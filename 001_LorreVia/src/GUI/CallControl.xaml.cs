using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using LorreVia.GUI.CustomControl;
using LorreVia.Tools;
using ZenveVel;
using Braletor.SQLite.LorreVia;


namespace LorreVia.GUI
{
    /// <summary>
    /// Interaction logic for CallControl.xaml
    /// </summary>
    public partial class CallControl
    {
        /// <summary>
        /// Raised by ResizeVideoPanel with true when the panel widens to 520 for video and with
        /// false when it narrows back to 288, so the host window can resize to match.
        /// </summary>
        public delegate void ShowVideoHandler(bool enable);
        public event ShowVideoHandler ShowVideo;


        /// <summary>
        /// Raised by endTimer_Tick once the delay after a call ends or fails has passed.
        /// </summary>
        public delegate void HideHandler();
        public event HideHandler Hide;

        private bool _DialerShowed;
        private bool _CallMuted;
        /// <summary>
        /// The setter always acts, even when the value does not change: it swaps the icon and calls
        /// mute or unmute on currentCall. A call must therefore be assigned before the property is
        /// set, which is why InitializeCall sets it only after currentCall.
        /// </summary>
        public bool CallMuted
        {
            get { return _CallMuted; }
            set
            {
                _CallMuted = value;
                if (value)
                {
                    Library.switchImage(imgMuted, "silencio_on.png");
                    currentCall.mute();
                }
                else
                {
                    Library.switchImage(imgMuted, "silencio.png");
                    currentCall.unmute();
                }
            }
        }
        /// <summary>
        /// Every set plays a storyboard, even when the value does not change. So InitializeCall,
        /// which sets it to false, plays the close animation at the start of each call.
        /// </summary>
        public bool DialerShowed
        {
            get { return _DialerShowed; }
            set
            {
                _DialerShowed = value;
                if (value)
                    ShowDialer();
                else
                    HidelDialer();

            }
        }

        public Call callinfo;
        /// <summary>
        /// Assigned in InitializeCall. Every event handler, button and volume method below calls
        /// into it, so none of them may run before a call is initialized.
        /// </summary>
        private PrinelioCall currentCall;
        private int connectionStatus;
        /// <summary>
        /// Created in UserControl_Loaded. InitializeCall and the video button read its Handle, so
        /// the control must be loaded before a call is initialized.
        /// </summary>
        ControlHost videoControl;

        /// <summary>
        /// timer ticks every second to advance the duration display; it is started only in
        /// callConnectedEvent. endTimer holds the final status on screen before Hide is raised.
        /// </summary>
        private DispatcherTimer timer;
        private DispatcherTimer endTimer;
        private int seconds;
        /// <summary>
        /// Flips on each remote update, so only every other update shows the acceptance prompt (see
        /// currentCall_OnUpdatedByRemote).
        /// </summary>
        private bool videoRequested;
        private bool videoPanelExtended;
        private bool isVideoEnable;
        /// <summary>
        /// True until the first streams-running event after InitializeCall. That event alone
        /// decides whether the call starts with video.
        /// </summary>
        private bool firstPass = true;

        /// <summary>
        /// Hours are folded into the minutes, so nothing wraps after an hour. For example, 3725
        /// seconds is 1 h 2 min 5 s and shows as "62:05". From 100 minutes on, the minutes field
        /// grows to three digits.
        /// </summary>
        private string CallDuration
        {
            get
            {
                var span = TimeSpan.FromSeconds(seconds);
                return String.Format("{0:D2}:{1:D2}", span.Minutes + (span.Hours * 60), span.Seconds);
            }
        }
        

        /// <summary>
        /// Both timers are only configured here, not started. All twelve dialer keys share one
        /// handler, which tells them apart by each image's Tag.
        /// </summary>
        public CallControl()
        {
            InitializeComponent();

            timer = new DispatcherTimer();
            timer.Tick += new EventHandler(timer_Tick);
            timer.Interval = new TimeSpan(0, 0, 0, 1, 0);

            endTimer = new DispatcherTimer();
            endTimer.Tick += new EventHandler(endTimer_Tick);
            endTimer.Interval = new TimeSpan(0, 0, 0, 2, 0);

            ctrlDialer.img0.MouseLeftButtonDown += new MouseButtonEventHandler(dialerKey_MouseLeftButtonDown);
            ctrlDialer.img1.MouseLeftButtonDown += new MouseButtonEventHandler(dialerKey_MouseLeftButtonDown);
            ctrlDialer.img2.MouseLeftButtonDown += new MouseButtonEventHandler(dialerKey_MouseLeftButtonDown);
            ctrlDialer.img3.MouseLeftButtonDown += new MouseButtonEventHandler(dialerKey_MouseLeftButtonDown);
            ctrlDialer.img4.MouseLeftButtonDown += new MouseButtonEventHandler(dialerKey_MouseLeftButtonDown);
            ctrlDialer.img5.MouseLeftButtonDown += new MouseButtonEventHandler(dialerKey_MouseLeftButtonDown);
            ctrlDialer.img6.MouseLeftButtonDown += new MouseButtonEventHandler(dialerKey_MouseLeftButtonDown);
            ctrlDialer.img7.MouseLeftButtonDown += new MouseButtonEventHandler(dialerKey_MouseLeftButtonDown);
            ctrlDialer.img8.MouseLeftButtonDown += new MouseButtonEventHandler(dialerKey_MouseLeftButtonDown);
            ctrlDialer.img9.MouseLeftButtonDown += new MouseButtonEventHandler(dialerKey_MouseLeftButtonDown);
            ctrlDialer.imgHash.MouseLeftButtonDown += new MouseButtonEventHandler(dialerKey_MouseLeftButtonDown);
            ctrlDialer.imgAsterisk.MouseLeftButtonDown += new MouseButtonEventHandler(dialerKey_MouseLeftButtonDown);

        }

        /// <summary>
        /// Only the first character of the key's Tag is sent as the DTMF tone. An empty Tag sends
        /// nothing.
        /// </summary>
        private void dialerKey_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            string tag = (sender as System.Windows.Controls.Image).Tag as string;
            if (tag.Length > 0)
            {
                currentCall.sendDtmf(tag[0]);
            }
        }

        /// <summary>
        /// Customizes the control for the current call information.
        /// </summary>
        /// <param name="call">The PrinelioCall instance representing the call.</param>
        /// <param name="CallAcepted">Flag that indicates if the call has been accepted.</param>
        internal void InitializeCall(PrinelioCall call, bool CallAcepted)
        {

            // ES_CONTINUOUS keeps the display-required flag in force for this thread until a later
            // call that passes only ES_CONTINUOUS clears it, as EndCall, callEndedEvent and
            // onCallErrorEvent do; without it the screen could still sleep during the call.
            SetThreadExecutionState(EXECUTION_STATE.ES_CONTINUOUS | EXECUTION_STATE.ES_DISPLAY_REQUIRED);

            // IP calls get the video button in place of the keypad. Other calls show the keypad,
            // and callConnectedEvent may swap it later depending on the remote agent.
            if (GlobalProperties.IsIPCall)
            {
                imgKeyPad.Visibility = System.Windows.Visibility.Collapsed;
                imgVideoCall.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                imgKeyPad.Visibility = System.Windows.Visibility.Visible;
                imgVideoCall.Visibility = System.Windows.Visibility.Collapsed;
            }

            // These fields keep their values between calls, so each one is reset here before the
            // new call's events can arrive.
            firstPass = true;
            isVideoEnable = false;
            GlobalProperties.OnCall = true;
            seconds = 0;
            timer.Stop();
            currentCall = call;
            DialerShowed = false;
            CallMuted = false;
            txtId.Text = call.getRemoteAddress();
            string number;

            // Only the last ten characters of the remote address are used for the phone lookup.
            // For example, "+525512345678" (13 characters) is looked up as "5512345678", and
            // shorter addresses are used whole.
            if (txtId.Text.Length <= 10)
                number = txtId.Text;
            else
                number = txtId.Text.Substring(txtId.Text.Length - 10);



            List<Phone> telefonos = Phone.getPhones(number);
            Contact contact;

            // Every phone linked to an existing contact overwrites the name, so when several match,
            // the last one in the list is shown. If none links to an existing contact, the remote
            // address stays.
            foreach (Phone phone in telefonos)
            {
                if (phone.contact > 0)
                {
                    contact = Contact.getContact(phone.contact);
                    if (contact != null)
                        txtId.Text = contact.fullname;

                }

            }

            // Names longer than 20 characters are cut to the first 19 plus "...", giving 22
            // characters in all.
            if (txtId.Text.Length > 20)
                txtId.Text = txtId.Text.Substring(0, 19) + "...";

            txtStatus.Text = "Llamando";
            txtTimer.Text = "00:00";
            txtStatus.Foreground = new SolidColorBrush(Color.FromArgb(255, 152, 152, 152));
            // No band yet, so the first quality report always sets the status text.
            connectionStatus = -1;

            // These call events may be raised off the UI thread. Each handler below re-invokes
            // itself through the main window's dispatcher before touching controls.
            currentCall.OnCallEnded += new CallState.EndEventHandler(callEndedEvent);
            currentCall.OnCallConnected += new CallState.ConnectedEventHandler(callConnectedEvent);
            currentCall.OnCallError += new CallState.ErrorEventHandler(onCallErrorEvent);

            currentCall.OnDisplayDuration += new Display.DisplayDurationEventHandler(currentCall_OnDisplayDuration);
            currentCall.OnDisplayQuality += new Display.DisplayQualityEventHandler(currentCall_OnDisplayQuality);
            currentCall.OnUpdatedByRemote += new CallState.UpdatedByRemoteEventHandler(currentCall_OnUpdatedByRemote);
            currentCall.OnCallStreamsRunning += new CallState.StreamsRunningEventHandler(currentCall_OnCallStreamsRunning);
            volumeSlide1.Value = currentCall.getCurrentVolume();

            // The call is given the native window handle of the hosted video control to render
            // into. The panel starts hidden and narrow until a streams-running event or the user
            // turns video on.
            currentCall.setVideoStreamControl((uint)(int)videoControl.Handle);
            VideoHost.Visibility = System.Windows.Visibility.Hidden;
            ResizeVideoPanel(false);

            // Only calls flagged as already accepted are answered here. Otherwise the control just
            // shows the call state.
            if (CallAcepted)
                currentCall.accept();

        }


        /// <summary>
        /// Dispatcher.Invoke is synchronous, so the raising thread waits until the UI thread has
        /// run this handler.
        /// </summary>
        void currentCall_OnCallStreamsRunning(string message)
        {
            if (MainWindow.APP.Dispatcher.CheckAccess() == false)
            {
                MainWindow.APP.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)delegate { currentCall_OnCallStreamsRunning(message); });
                return;
            }

            // The first event decides from isVideoCall(). Later events use IsVideoEnable() only to
            // switch video off when the stream has stopped. In every case, the final block brings
            // the panel and the button icon in line with isVideoEnable.
            bool isVideoCall = currentCall.IsVideoEnable();
            if (firstPass)
            {
                firstPass = false;
                if (currentCall.isVideoCall())
                {
                    isVideoEnable = true;
                    ResizeVideoPanel(true);
                }
            }
            else if (isVideoCall == false && isVideoEnable == true)
            {
                isVideoEnable = false;
                VideoHost.Visibility = System.Windows.Visibility.Hidden;
            }

            if (isVideoEnable)
            {
                ResizeVideoPanel(true);
                VideoHost.Visibility = System.Windows.Visibility.Visible;
                Library.switchImage(imgVideoCall, "videoBtn_on.png");
            }
            else
                Library.switchImage(imgVideoCall, "videoBtn_off.png");


        }

        private void ResizeVideoPanel(bool expand)
        {
            // The flag makes repeated calls with the same value do nothing, so ShowVideo fires
            // only when the panel actually widens or narrows.
            if (videoPanelExtended != expand)
            {
                videoPanelExtended = expand;
                if (expand)
                {
                    mainGrid.Width = 520;
                    Library.switchImage(bottomBar, "oncall_base_bg_large.png");
                    VideoHost.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    // Narrowing does not hide VideoHost itself; callers hide it when they turn
                    // video off.
                    mainGrid.Width = 288;
                    Library.switchImage(bottomBar, "oncall_base_bg.png");
                }
                ShowVideo(expand);
            }
        }


        /// <summary>
        /// Remote updates alternate between prompting and silently clearing videoRequested. So the
        /// first, third, fifth update and so on ask the user, and the even-numbered ones are
        /// ignored.
        /// </summary>
        void currentCall_OnUpdatedByRemote(string value)
        {

            if (MainWindow.APP.Dispatcher.CheckAccess() == false)
            {
                MainWindow.APP.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)delegate { currentCall_OnUpdatedByRemote(value); });
                return;
            }

            if (!videoRequested)
            {
                videoRequested = true;
                // MessageBox.Show blocks the UI thread. Meanwhile the thread that raised the event
                // waits in Invoke until the user answers.
                MessageBoxResult res = MessageBox.Show(txtId.Text + " ha iniciado una video llamada. ¿Acepta?", "Video Llamada", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (res == MessageBoxResult.Yes)
                {
                    currentCall.acceptVideoStream();
                    isVideoEnable = true;
                    VideoHost.Visibility = System.Windows.Visibility.Visible;
                    ResizeVideoPanel(true);
                }
                else
                {
                    isVideoEnable = false;
                    currentCall.enableVideoStream(0);
                    VideoHost.Visibility = System.Windows.Visibility.Hidden;

                }
            }
            else
            {
                videoRequested = false;
            }


        }


        /// <summary>
        /// As an example of how the saved band limits repaints, the reports 4.2, 4.5 and 1.0
        /// repaint the status only on the first and third. The second stays in the same band.
        /// </summary>
        void currentCall_OnDisplayQuality(float quality)
        {
            if (MainWindow.APP.Dispatcher.CheckAccess() == false)
            {
                MainWindow.APP.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)delegate { currentCall_OnDisplayQuality(quality); });
                return;
            }

            // Quality bands are 4 and above good, 1.5 and below bad, and anything between regular.
            // connectionStatus keeps the current band (5, 0 or 3; -1 before the first report) so
            // the text and brush change only when the band changes.
            if (quality >= 4)
            {
                if (connectionStatus != 5)
                {
                    connectionStatus = 5;
                    txtStatus.Text = "Conexión Óptima";
                    //excelente
                    txtStatus.Foreground = System.Windows.Media.Brushes.Green;
                }
            }

            else if (quality <= 1.5)
            {
                //Mala
                if (connectionStatus != 0)
                {
                    connectionStatus = 0;
                    txtStatus.Text = "Conexión Mala";
                    txtStatus.Foreground = System.Windows.Media.Brushes.Red;
                }

            }

            else
            {
                //Regular
                if (connectionStatus != 3)
                {
                    connectionStatus = 3;
                    txtStatus.Text = "Conexión Regular";
                    txtStatus.Foreground = System.Windows.Media.Brushes.Orange;
                }
            }

        }


        /// <summary>
        /// A DispatcherTimer raises Tick on the UI thread, so this method and endTimer_Tick update
        /// controls without the dispatcher check the call events need.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            seconds++;
            txtTimer.Text = this.CallDuration;
        }

        /// <summary>
        /// The timer is stopped so that Hide is raised only once. Its interval is put back to 2 s,
        /// undoing the 1 s that EndCall sets.
        /// </summary>
        private void endTimer_Tick(object sender, EventArgs e)
        {
            endTimer.Stop();
            endTimer.Interval = new TimeSpan(0, 0, 0, 2, 0);
            Hide();
        }

        private void currentCall_OnDisplayDuration(string duration)
        {

        }

        /// <summary>
        /// The end status stays visible for endTimer's interval before Hide is raised: 2 s
        /// normally, 1 s after EndCall set it. The global call flags are cleared, and the display
        /// requirement taken in InitializeCall is released.
        /// </summary>
        private void callEndedEvent(string message)
        {
            if (MainWindow.APP.Dispatcher.CheckAccess() == false)
            {
                MainWindow.APP.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)delegate { callEndedEvent(message); });
                return;
            }




            txtStatus.Text = "Llamada finalizada";
            txtStatus.Foreground = new SolidColorBrush(Color.FromArgb(255, 152, 152, 152));
            timer.Stop();
            endTimer.Start();
            GlobalProperties.OnCall = false;
            GlobalProperties.IsIPCall = false;

            SetThreadExecutionState(EXECUTION_STATE.ES_CONTINUOUS);
        }


        /// <summary>
        /// The duration count starts at connection, not at dial. The status text keeps its dialing
        /// value until the first quality report replaces it.
        /// </summary>
        private void callConnectedEvent(string message)
        {
            if (MainWindow.APP.Dispatcher.CheckAccess() == false)
            {
                MainWindow.APP.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)delegate { callConnectedEvent(message); });
                return;
            }

            txtStatus.Text = "Llamando";
            seconds = 0;
            timer.Start();

            // For calls that started as IP calls, the flag is only cleared here. For other calls,
            // a remote agent string containing either name, in any letter case, swaps the keypad
            // for the video button.
            if (GlobalProperties.IsIPCall)
                GlobalProperties.IsIPCall = false;
            else
            {
                string agent = currentCall.getRemoteAgent();
                agent = agent.ToLower();
                if (agent.Contains("prinelioconmigo") || agent.Contains("linphone"))
                {
                    imgKeyPad.Visibility = System.Windows.Visibility.Collapsed;
                    imgVideoCall.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Only the two exact, case-sensitive messages below get their own text; any other message
        /// shows the generic connection error. The ending steps after the switch match
        /// callEndedEvent.
        /// </summary>
        private void onCallErrorEvent(string message)
        {
            if (MainWindow.APP.Dispatcher.CheckAccess() == false)
            {
                MainWindow.APP.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)delegate { onCallErrorEvent(message); });
                return;
            }

            txtStatus.Foreground = new SolidColorBrush(Color.FromArgb(255, 152, 152, 152));


            switch (message)
            {
                //linphone
                case "User is busy.":
                    txtStatus.Text = "Usuario Ocupado";
                    break;

                //linphone
                case "User not found.":
                    txtStatus.Text = "Usuario No Disponible";
                    break;

                default:
                    txtStatus.Text = "Error en Conexión";
                    break;
            }
            timer.Stop();
            endTimer.Start();
            GlobalProperties.OnCall = false;
            GlobalProperties.IsIPCall = false;

            SetThreadExecutionState(EXECUTION_STATE.ES_CONTINUOUS);
        }

        /// <summary>
        /// Pressing only swaps to the pressed image. The call ends on button release, and leaving
        /// the button restores the normal image.
        /// </summary>
        private void imgEndCall_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(imgEndCall, "b_endCall_on.png");
        }


        private void imgEndCall_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            EndCall();
        }

        private void imgEndCall_MouseLeave(object sender, MouseEventArgs e)
        {
            Library.switchImage(imgEndCall, "b_endCall_off.png");
        }

        /// <summary>
        /// The maximum and minimum volume icons only move the slider. Any change reaches the call
        /// through the slider's increment and decrement handlers below.
        /// </summary>
        private void imgMaxVolume_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            volumeSlide1.SetMaxVolume();
        }

        private void imgMinvolume_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            volumeSlide1.SetMuted();
        }

        private void imgKeyPad_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DialerShowed = !DialerShowed;
        }

        private void ShowDialer()
        {
            Library.switchImage(imgKeyPad, "teclado_on.png");
            Storyboard sb = (Storyboard)this.grMain.FindResource("sbdShowDialer");
            // The dialer's number field is cleared each time it opens, so earlier digits do not
            // carry over.
            ctrlDialer.txtNumber.Text = "";
            sb.Begin(this);
        }

        private void HidelDialer()
        {
            Library.switchImage(imgKeyPad, "teclado.png");
            Storyboard sb = (Storyboard)this.grMain.FindResource("sbdCloseDialer");
            Library.DoEvents();
            sb.Begin(this);
        }

        /// <summary>
        /// Each step of the slider is passed to the call as a single volume increase or decrease.
        /// </summary>
        private void volumeSlide1_ValueIncrement()
        {
            currentCall.incrementVolume();
        }

        private void volumeSlide1_ValueDecrement()
        {
            currentCall.decrementVolume();
        }


        /// <summary>
        /// Keyboard keys reach the call only while the dialer is open. The dialer returns 0 for
        /// keys that have no DTMF tone, and those are dropped.
        /// </summary>
        internal void KeyPressedDown(Key key)
        {
            if (this.DialerShowed)
            {
                char dtmf = this.ctrlDialer.KeyPressedDown(key);
                if (dtmf != 0)
                {
                    this.currentCall.sendDtmf(dtmf);
                }
            }
        }

        /// <summary>
        /// The shorter interval takes effect only the next time endTimer is started; this method
        /// does not start it. It also leaves GlobalProperties.OnCall unchanged.
        /// </summary>
        internal void EndCall()
        {
            GlobalProperties.IsIPCall = false;
            VideoHost.Visibility = System.Windows.Visibility.Hidden;
            endTimer.Interval = new TimeSpan(0, 0, 0, 1, 0);
            Library.switchImage(imgEndCall, "b_endCall_off.png");
            currentCall.terminate();
            timer.Stop();
            
            SetThreadExecutionState(EXECUTION_STATE.ES_CONTINUOUS);
        }

        private void imgMuted_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            CallMuted = !CallMuted;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The video host is sized from VideoHost's actual height and width at load time.
            videoControl = new ControlHost(VideoHost.ActualHeight, VideoHost.ActualWidth);
            VideoHost.Child = videoControl;
        }

        private void imgVideoCall_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            // The current state is read from the call rather than from the field, so the button
            // toggles whatever the call actually has. The window handle is handed over again
            // before the stream is enabled.
            isVideoEnable = currentCall.IsVideoEnable();
            if (isVideoEnable)
            {
                isVideoEnable = false;
                Library.switchImage(imgVideoCall, "videoBtn_off.png");
                currentCall.enableVideoStream(0);
                VideoHost.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                isVideoEnable = true;
                Library.switchImage(imgVideoCall, "videoBtn_on.png");
                currentCall.setVideoStreamControl((uint)(int)videoControl.Handle);
                // Turning video on does not widen the panel or show VideoHost here. The next
                // streams-running event does that once isVideoEnable is true.
                currentCall.enableVideoStream(1);
            }
        }

        /// <summary>
        /// SetThreadExecutionState from kernel32 applies to the calling thread. The handlers that
        /// call it run on the UI thread, so the request and its release come from the same thread.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll",
          CharSet = System.Runtime.InteropServices.CharSet.Auto,
          SetLastError = true)]
        private static extern EXECUTION_STATE SetThreadExecutionState(EXECUTION_STATE esFlags);

        /// <summary>
        /// Flag values from the Windows API. Only ES_CONTINUOUS and ES_DISPLAY_REQUIRED are used in
        /// this class.
        /// </summary>
        [Flags]
        public enum EXECUTION_STATE : uint
        {
            ES_AWAYMODE_REQUIRED = 0x00000040,
            ES_CONTINUOUS = 0x80000000,
            ES_DISPLAY_REQUIRED = 0x00000002,
            ES_SYSTEM_REQUIRED = 0x00000001
        }

    }
}
