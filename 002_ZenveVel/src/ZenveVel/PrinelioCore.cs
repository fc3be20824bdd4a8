using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using Braletor.SQLite.LorreVia;

namespace ZenveVel
{
    public partial class PrinelioCore : IDisposable
    {

        #region Atributos Estáticos

        /// <summary>
        /// Single shared instance, created on first call to getInstance and returned by every later
        /// call.
        /// </summary>
        protected static PrinelioCore prinelioCore = null;

        #endregion
        
        #region Atributos

        /// <summary>
        /// Native core handle. It is zero after construction and after EjecutarEliminacionLibreria,
        /// and that zero check is what keeps the core from being destroyed twice.
        /// </summary>
        private unsafe _LinphoneCore* m_core;

        private Mutex m_mutex;

        /// <summary>
        /// Reported by isRunning. It is cleared by EjecutarDispose and by destroy, and nothing
        /// shown sets it back to true.
        /// </summary>
        private bool m_running;

        /// <summary>
        /// Call objects keyed by call id. Access goes through the list's own lock, not m_mutex.
        /// </summary>
        private LockableSortedList m_callsMap;
        /// <summary>
        /// Accounts keyed by SIP URI (PrinelioSipAccount.SipAccount). throwSipRegisterEvent looks
        /// them up by the URI-only form of the proxy identity, so an account stored under any other
        /// spelling never gets register events.
        /// </summary>
        private LockableSortedList m_sipAccountMap;

        #endregion


        #region Atributos del evento OnDisplayStatus

        private Display.DisplayStatusEventHandler OnDisplayStatusData;

        /// <summary>
        /// Add a subscriber.
        /// </summary>
        /// <value>The on display status.</value>
        public event Display.DisplayStatusEventHandler OnDisplayStatus
        {
            // Synchronized instance accessors lock on this, so concurrent subscribe and
            // unsubscribe calls cannot lose each other's handlers.
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add { OnDisplayStatusData = (Display.DisplayStatusEventHandler)Delegate.Combine(OnDisplayStatusData, value); }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove { OnDisplayStatusData = (Display.DisplayStatusEventHandler)Delegate.Remove(OnDisplayStatusData, value); }
        }

        /// <summary>
        /// Raises the OnDisplayStatus event.
        /// </summary>
        /// <returns>void </returns>
        protected void raise_OnDisplayStatus(string value0)
        {
            // The delegate is copied to a local first, so an unsubscribe between the null check
            // and the call cannot leave a null delegate. Handlers run on the raising thread.
            Display.DisplayStatusEventHandler executeEvent = OnDisplayStatusData;
            if (executeEvent != null)
            {
                executeEvent(value0);
            }
        }

        #endregion


        #region Atributos del evento OnDisplayMessage

        private Display.DisplayMessageEventHandler OnDisplayMessageData;

        public event Display.DisplayMessageEventHandler OnDisplayMessage
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add { OnDisplayMessageData = (Display.DisplayMessageEventHandler)Delegate.Combine(OnDisplayMessageData, value); }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove { OnDisplayMessageData = (Display.DisplayMessageEventHandler)Delegate.Remove(OnDisplayMessageData, value); }
        }

        protected void raise_OnDisplayMessage(string value0)
        {
            Display.DisplayMessageEventHandler executeEvent = OnDisplayMessageData;
            if (executeEvent != null)
            {
                executeEvent(value0);
            }
        }

        #endregion


        #region Atributos del evento OnDisplayWarning

        private Display.DisplayWarningEventHandler OnDisplayWarningData;

        public event Display.DisplayWarningEventHandler OnDisplayWarning
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add { OnDisplayWarningData = (Display.DisplayWarningEventHandler)Delegate.Combine(OnDisplayWarningData, value); }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove { OnDisplayWarningData = (Display.DisplayWarningEventHandler)Delegate.Remove(OnDisplayWarningData, value); }
        }

        protected void raise_OnDisplayWarning(string value0)
        {
            Display.DisplayWarningEventHandler executeEvent = OnDisplayWarningData;
            if (executeEvent != null)
            {
                executeEvent(value0);
            }
        }

        #endregion


        #region Atributos del evento OnIncomingCall

        private CallState.IncomingReceivedEventHandler OnIncomingCallData;

        public event CallState.IncomingReceivedEventHandler OnIncomingCall
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add { OnIncomingCallData = (CallState.IncomingReceivedEventHandler)Delegate.Combine(OnIncomingCallData, value); }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove { OnIncomingCallData = (CallState.IncomingReceivedEventHandler)Delegate.Remove(OnIncomingCallData, value); }
        }

        protected void raise_OnIncomingCall(object value0)
        {
            CallState.IncomingReceivedEventHandler executeEvent = OnIncomingCallData;
            if (executeEvent != null)
            {
                executeEvent(value0);
            }
        }

        #endregion


        #region Atributos del evento OnOutgoingCall

        private CallState.OutgoingInitEventHandler OnOutgoingCallData;

        public event CallState.OutgoingInitEventHandler OnOutgoingCall
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add { OnOutgoingCallData = (CallState.OutgoingInitEventHandler)Delegate.Combine(OnOutgoingCallData, value); }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove { OnOutgoingCallData = (CallState.OutgoingInitEventHandler)Delegate.Remove(OnOutgoingCallData, value); }
        }

        protected void raise_OnOutgoingCall(object value0)
        {
            CallState.OutgoingInitEventHandler executeEvent = OnOutgoingCallData;
            if (executeEvent != null)
            {
                executeEvent(value0);
            }
        }

        #endregion


        #region Atributos del evento OnSipRegister

        private RegisterState.SipRegisterEventHandler OnSipRegisterData;

        public event RegisterState.SipRegisterEventHandler OnSipRegister
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add { OnSipRegisterData = (RegisterState.SipRegisterEventHandler)Delegate.Combine(OnSipRegisterData, value); }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove { OnSipRegisterData = (RegisterState.SipRegisterEventHandler)Delegate.Remove(OnSipRegisterData, value); }
        }

        protected void raise_OnSipRegister(object value0, string value1)
        {
            RegisterState.SipRegisterEventHandler executeEvent = OnSipRegisterData;
            if (executeEvent != null)
            {
                executeEvent(value0, value1);
            }
        }

        #endregion


        #region Atributos del evento OnDefaultProxyChanged

        private ProxyState.DefaultProxyChangeEventHandler OnDefaultProxyChangedData;

        public event ProxyState.DefaultProxyChangeEventHandler OnDefaultProxyChanged
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add { OnDefaultProxyChangedData = (ProxyState.DefaultProxyChangeEventHandler)Delegate.Combine(OnDefaultProxyChangedData, value); }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove { OnDefaultProxyChangedData = (ProxyState.DefaultProxyChangeEventHandler)Delegate.Remove(OnDefaultProxyChangedData, value); }
        }

        protected void raise_OnDefaultProxyChanged()
        {
            ProxyState.DefaultProxyChangeEventHandler executeEvent = OnDefaultProxyChangedData;
            if (executeEvent != null)
            {
                executeEvent();
            }
        }

        #endregion


        #region Metodos de seteo

        /// <summary>
        /// Sets the User-Agent used by the library.
        /// </summary>
        public unsafe void setUserAgent(string name, string ver)
        {
            IntPtr lpVer = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(ver);
            IntPtr lpName = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(name);
            NativeMethods.linphone_core_set_user_agent(m_core, (sbyte*)lpName.ToPointer(), (sbyte*)lpVer.ToPointer());
            // The core keeps its own copy of both.
            System.Runtime.InteropServices.Marshal.FreeHGlobal(lpVer);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(lpName);
        }

        /// <summary>
        /// Initializes the linphone core and starts the run loop.
        /// </summary>
        /// <returns>void</returns>
        public void initialize()
        {
            // The core is created before the loop thread starts, because the thread is handed this
            // instance.
            initLinphoneCore();

            // the run loop
            Thread runLoop = new Thread(PrinelioRunLoop.iterate);
            runLoop.Name = "PrinelioRunLoop";
            // A Thread is a foreground thread by default, so the process stays alive while this
            // loop runs.
            runLoop.Start(this);
        }

        /// <summary>
        /// Creates the linphone core with the wrapper's callbacks, then registers the stored lines.
        /// With call protection on, opening the tunnel registers them; an internet proxy in use is
        /// set on the tunnel afterwards.
        /// </summary>
        /// <returns>void</returns>
        private unsafe void initLinphoneCore()
        {
            _LinphoneCoreVTable vtable = new _LinphoneCoreVTable();
            vtable.registration_state_changed = Marshal.GetFunctionPointerForDelegate(NativeMethods.registrationStateChanged);
            vtable.call_state_changed = Marshal.GetFunctionPointerForDelegate(NativeMethods.callStateChanged);
            vtable.display_status = Marshal.GetFunctionPointerForDelegate(NativeMethods.displayStatus);
            m_core = NativeMethods.linphone_core_new(&vtable, null, null, null);
            // Calls are made with video by default, so capture and display are on.
            NativeMethods.linphone_core_enable_video(m_core, 1, 1);

            _LinphoneTunnel* linphoneTunnel = NativeMethods.linphone_core_get_tunnel(m_core);
            Configuration configuration = Configuration.getConfiguration();
            if (configuration != null && configuration.tunnel == 1)
            {
                openTunnel(linphoneTunnel);
            }
            else
            {
                registerAccounts();
            }
            if (configuration != null && configuration.iproxy == 1)
            {
                openProxy(linphoneTunnel);
            }
        }

        /// <summary>
        /// This function controls ring and ringback tones. The ring may be played by the LinphoneCore during incoming calls. The ringback tone is played to the remote user during outgoing calls.
        /// The ring sound should loop until the application calls linphone_core_stop_ringing().
        /// The ringback sound should loop until the remote user picks up.
        /// The ring and the ringback tone are played through the "ring" soundcard, which is configured by 
        /// linphone_core_set_ringer_device().
        /// </summary>
        /// <param name="ring">Path of the wav file to used, NULL to disable ringing.</param>
        /// <returns>void</returns>
        public unsafe void setRing(String ring)
        {
            m_mutex.WaitOne();
            sbyte* cRing = NativeMethods.toNativeString(ring);
            NativeMethods.linphone_core_set_ring(m_core, cRing);
            m_mutex.ReleaseMutex();
        }

        /// <summary>
        /// This function controls ring and ringback tones. The ring may be played by the LinphoneCore during incoming calls. The ringback tone is played to the remote user during outgoing calls.
        /// The ring sound should loop until the application calls linphone_core_stop_ringing().
        /// The ringback sound should loop until the remote user picks up.
        /// The ring and the ringback tone are played through the "ring" soundcard, which is configured by 
        /// linphone_core_set_ringer_device().
        /// </summary>
        /// <param name="ringBack">Path of the wav file to used, NULL to disable ringing.</param>
        /// <returns>void</returns>
        public unsafe void setRingback(String ringBack)
        {
            m_mutex.WaitOne();
            sbyte* cRingBack = NativeMethods.toNativeString(ringBack);
            NativeMethods.linphone_core_set_ringback(m_core, cRingBack);
            m_mutex.ReleaseMutex();
        }

        /// <summary>
        /// Sends an invitation to talk to a remote user without video.
        /// </summary>
        /// <param name="remoteUser">The remote user name.</param>
        /// <returns>void</returns>
        public unsafe void invite(string remoteUser)
        {
            m_mutex.WaitOne();
            sbyte* url = NativeMethods.toAnsiString(remoteUser);
            SalAddress* addr = NativeMethods.smartDial(NativeMethods.linphone_core_interpret_url(m_core, url), true, true);
            // by default a call is taken with video enabled.
            _LinphoneCallParams* linphoneCallParams = NativeMethods.linphone_core_create_default_call_parameters(m_core);
            // Passing 0 turns video off for this call. The params are used by the invite and
            // destroyed only after it returns.
            NativeMethods.linphone_call_params_enable_video(linphoneCallParams, 0);
            NativeMethods.linphone_core_invite_address_with_params(m_core, addr, linphoneCallParams);
            NativeMethods.linphone_call_params_destroy(linphoneCallParams);
            m_mutex.ReleaseMutex();
        }

        /// <summary>
        /// Sends an invitation to talk to a remote user with video.
        /// </summary>
        /// <param name="remoteUser">The remote user name.</param>
        /// <returns>void</returns>
        public unsafe void inviteWithVideo(string remoteUser)
        {
            m_mutex.WaitOne();
            sbyte* url = NativeMethods.toAnsiString(remoteUser);
            SalAddress* addr = NativeMethods.smartDial(NativeMethods.linphone_core_interpret_url(m_core, url), true, true);
            // configure the call
            _LinphoneCallParams* linphoneCallParams = NativeMethods.linphone_core_create_default_call_parameters(m_core);
            // Early media sending is set only on video invites. The audio-only invite leaves the
            // default.
            NativeMethods.linphone_call_params_enable_early_media_sending(linphoneCallParams, 1);
            // by default a call is taken with video enabled.
            NativeMethods.linphone_call_params_enable_video(linphoneCallParams, 1);
            NativeMethods.linphone_core_invite_address_with_params(m_core, addr, linphoneCallParams);
            NativeMethods.linphone_call_params_destroy(linphoneCallParams);
            m_mutex.ReleaseMutex();
        }

        public IList<object> getAccounts()
        {
            // This reads the values without taking the list's lock.
            return m_sipAccountMap.Values;
        }

        public void removeSipAccount(string sipUri)
        {
            m_sipAccountMap.@lock();
            try
            {
                // An unknown URI does nothing. The entry is removed from the map before
                // obj.remove() runs, and both happen under the list lock.
                if (m_sipAccountMap.ContainsKey(sipUri))
                {
                    PrinelioSipAccount obj = (PrinelioSipAccount)m_sipAccountMap[sipUri];
                    m_sipAccountMap.Remove(sipUri);
                    obj.remove();
                }
            }
            finally
            {
                m_sipAccountMap.unlock();
            }
        }

        /// <summary>
        /// Enables native video rendering on a control provided by the application.
        /// </summary>
        /// <param name="control">A HWND pointer on windows, a NSView on mac, a GtkWidget on linux.</param>
        /// <returns>void</returns>
        public unsafe void setVideoPreviewControl(UInt32 control)
        {
            m_mutex.WaitOne();
            NativeMethods.linphone_core_set_native_preview_window_id(m_core, control);
            m_mutex.ReleaseMutex();
        }

        /// <summary>
        /// Enables video capture.
        /// </summary>
        /// <returns>void</returns>
        public unsafe void showVideoPreview()
        {
            m_mutex.WaitOne();
            NativeMethods.linphone_core_enable_video_preview(m_core, 1);
            m_mutex.ReleaseMutex();
        }

        /// <summary>
        /// Disables video capture.
        /// </summary>
        /// <returns>void</returns>
        public unsafe void hideVideoPreview()
        {
            m_mutex.WaitOne();
            NativeMethods.linphone_core_enable_video_preview(m_core, 0);
            m_mutex.ReleaseMutex();
        }

        /// <summary>
        /// Returns enabled status of video capture. 
        /// </summary>
        /// <returns>TRUE if video is enable, FALSE if its not.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool VideoPreviewEnable()
        {
            m_mutex.WaitOne();
            // The native call returns an int. Only exactly 1 counts as enabled.
            bool ret = NativeMethods.linphone_core_video_preview_enabled(m_core) == 1;
            m_mutex.ReleaseMutex();
            return ret;
        }

        /// <summary>
        /// Returns an array of video capture devices.
        /// </summary>
        /// <returns>An list of string representing the video of devices.</returns>
        public unsafe string[] getWebCamList()
        {
            // The native list ends with a null pointer, and the loop stops at the first null. The
            // result always has 20 slots. For example, with two devices ret[0] and ret[1] hold
            // names and ret[2] through ret[19] stay null.
            sbyte** list = NativeMethods.linphone_core_get_video_devices(m_core);
            int count = 0;
            sbyte* dev = *list;
            string[] ret = new string[20];
            while (dev != null)
            {
                ret[count] = new string(dev);
                count++;
                list = (list + 1);
                dev = *list;
            }
            return ret;
        }

        /// <summary>
        /// Sets the video device.
        /// </summary>
        /// <param name="clsid">The name of the video device.</param>
        /// <returns>void</returns>
        public unsafe void setWebCam(string clsid)
        {
            // The name is converted before the mutex is taken, so the lock covers only the native
            // call.
            sbyte* ccls = NativeMethods.toAnsiString(clsid);
            m_mutex.WaitOne();
            NativeMethods.linphone_core_set_video_device(m_core, ccls);
            m_mutex.ReleaseMutex();
        }

        /// <summary>
        /// Returns the name of video device actually used.
        /// </summary>
        /// <returns></returns>
        public unsafe string getSelectedWebCam()
        {
            // Reads the current device without taking m_mutex.
            return new string(NativeMethods.linphone_core_get_video_device(m_core));
        }

        /// <summary>
        /// Enable the active tunnel.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool enableTunnel()
        {
            m_mutex.WaitOne();
            bool ret;

            // Fetches the core's tunnel while holding the mutex. openTunnel then runs with the
            // mutex still held.
            _LinphoneTunnel* linphoneTunnel = NativeMethods.linphone_core_get_tunnel(m_core);
            ret = openTunnel(linphoneTunnel);
            
            m_mutex.ReleaseMutex();
            return ret;
        }


        /// <summary>
        /// Enable the active proxy.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool enableProxy()
        {
            m_mutex.WaitOne();
            bool ret;

            _LinphoneTunnel* linphoneTunnel = NativeMethods.linphone_core_get_tunnel(m_core);
            // openProxy may call openTunnel itself. All of it runs under this mutex.
            ret = openProxy(linphoneTunnel);

            m_mutex.ReleaseMutex();
            return ret;
        }



        /// <summary>
        /// Disable the active tunnel.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool disableTunnel()
        {
            m_mutex.WaitOne();
            bool ret;

            _LinphoneTunnel* linphoneTunnel = NativeMethods.linphone_core_get_tunnel(m_core);
            ret = closeTunnel(linphoneTunnel);

            m_mutex.ReleaseMutex();
            return ret;
        }

        /// <summary>
        /// Disable the active proxy.
        /// </summary>
        /// <returns>void</returns>
        public unsafe void disableProxy()
        {
            m_mutex.WaitOne();

            _LinphoneTunnel* linphoneTunnel = NativeMethods.linphone_core_get_tunnel(m_core);
            // The HTTP proxy is cleared; a running tunnel reconnects without it.
            NativeMethods.linphone_tunnel_set_http_proxy(linphoneTunnel, null, 0, null, null);
            if (NativeMethods.linphone_tunnel_enabled(linphoneTunnel) != 0)
            {
                NativeMethods.linphone_tunnel_reconnect(linphoneTunnel);
            }
            updateProxy(false);

            m_mutex.ReleaseMutex();
        }

        #endregion


        #region Constructores y destructores

        internal unsafe PrinelioCore()
        {
            // The core stays zero until initialize creates it.
            m_core = null;
            m_mutex = new Mutex();
            m_running = true;
            m_callsMap = new LockableSortedList();
            m_sipAccountMap = new LockableSortedList();
        }

        /// <summary>
        /// Stops the run loop and destroys the linphone core.
        /// </summary>
        /// <returns>void</returns>
        private void EjecutarDispose()
        {
            // The stop flag is cleared before the core is destroyed.
            m_running = false; // Avisa al runloop que corte
            EjecutarEliminacionLibreria(); // Borra la libreria y sus bloqueos
        }

        /// <summary>
        /// Destroys the linphone core.
        /// </summary>
        /// <returns></returns>
        private unsafe void EjecutarEliminacionLibreria()
        {
            m_mutex.WaitOne();

            // Logging is turned off before the core is destroyed.
            NativeMethods.linphone_core_disable_logs();

            // Zeroing the pointer makes a second call a no-op, and afterwards getLinphoneCore
            // returns zero.
            if (m_core != null)
            {
                NativeMethods.linphone_core_destroy(m_core);
                m_core = null;
            }

            m_mutex.ReleaseMutex();
        }

        /// <summary>
        /// Destructor of the class.
        /// </summary>
        /// <returns>void</returns>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing true, the run loop flag is cleared and then the core is destroyed.
            // With false, only the core is destroyed and m_running is left as it is.
            if (disposing)
            {
                EjecutarDispose();
            }
            else
            {
                EjecutarEliminacionLibreria();
            }
        }

        /// <summary>
        /// Destructor of the class.
        /// </summary>
        /// <returns>void</returns>
        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed because the core has already been destroyed by
            // Dispose(true).
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Getters

        /// <summary>
        /// Returns a reference of LinphoneCore.
        /// </summary>
        /// <returns></returns>
        internal unsafe _LinphoneCore* getLinphoneCore()
        {
            return m_core;
        }

        /// <summary>
        /// Returns a instance of PrinelioCore.
        /// </summary>
        /// <returns></returns>
        public static PrinelioCore getInstance()
        {
            // The first call creates the instance. initialize must still be called before the
            // native core exists.
            if (prinelioCore == null)
            {
                prinelioCore = new PrinelioCore();
            }
            return prinelioCore;
        }

        #endregion Fin de Getters

        #region Auxiliares

        internal void destroy()
        {
            m_running = false;
        }

        /// <summary>
        /// Takes the same mutex that guards the native core. Each call must be matched by unlock on
        /// the same thread.
        /// </summary>
        internal void @lock()
        {
            m_mutex.WaitOne();
        }

        internal void unlock()
        {
            m_mutex.ReleaseMutex();
        }

        internal void addCall(string id, object call)
        {
            m_callsMap.@lock();
            try
            {
                // A duplicate id is ignored, and the call object stored first is kept.
                if (!m_callsMap.ContainsKey(id))
                {
                    Console.WriteLine("Add callId: " + id);
                    m_callsMap.Add(id, call);
                }
            }
            finally
            {
                m_callsMap.unlock();
            }
        }

        /// <summary>
        /// Returns null for an unknown id.
        /// </summary>
        internal object getCall(string id)
        {
            Console.WriteLine("Find callId: " + id);
            object ret;
            m_callsMap.@lock();
            try
            {
                if (m_callsMap.ContainsKey(id))
                {
                    ret = m_callsMap[id];
                }
                else
                {
                    ret = null;
                }
            }
            finally
            {
                m_callsMap.unlock();
            }
            return ret;
        }

        internal void removeCall(string id)
        {
            Console.WriteLine("Delete callId: " + id);
            m_callsMap.@lock();
            try
            {
                m_callsMap.Remove(id);
            }
            finally
            {
                m_callsMap.unlock();
            }
        }

        internal void addSipAccount(object s)
        {
            PrinelioSipAccount sipAccount = (PrinelioSipAccount)s;
            m_sipAccountMap.@lock();
            try
            {
                // Adding an account whose URI is already present replaces it, so the last one
                // added wins.
                if (m_sipAccountMap.ContainsKey(sipAccount.SipAccount))
                {
                    m_sipAccountMap[sipAccount.SipAccount] = sipAccount;
                }
                else
                {
                    m_sipAccountMap.Add(sipAccount.SipAccount, sipAccount);
                }
            }
            finally
            {
                m_sipAccountMap.unlock();
            }
        }

        /// <summary>
        /// The account's register events are relayed through handleSipRegister to this core's
        /// OnSipRegister subscribers.
        /// </summary>
        internal void addAccountsEventHandlers(object s)
        {
            ((PrinelioSipAccount)s).OnSipRegister += handleSipRegister;
        }

        /*
         * 
         * Verify if the iterate loop running status.
         * 
         * 
         * @return bool: status running.
         */
        [return: MarshalAs(UnmanagedType.U1)]
        internal bool isRunning()
        {
            return m_running;
        }

        unsafe internal void throwSipRegisterEvent(_LinphoneProxyConfig* proxyConfig, string message)
        {
            PrinelioSipAccount account = null;

            // The identity is parsed and turned back into its URI-only form, which is the key
            // format of m_sipAccountMap.
            SalAddress* cAddress = NativeMethods.linphone_address_new(NativeMethods.linphone_proxy_config_get_identity(proxyConfig));
            string cAddress_str = new string(NativeMethods.linphone_address_as_string_uri_only(cAddress));

            // The managed string has already copied the text, so the address can be destroyed
            // here.
            NativeMethods.linphone_address_destroy(cAddress);

            m_sipAccountMap.@lock();
            try
            {
                if (m_sipAccountMap.ContainsKey(cAddress_str))
                {
                    account = (PrinelioSipAccount)m_sipAccountMap[cAddress_str];
                }
            }
            finally
            {
                m_sipAccountMap.unlock();
            }

            // The account event is raised after the list lock is released. Identities with no
            // matching account are ignored.
            if (account != null)
            {
                account.throwSipRegisterEvent(proxyConfig, message);
            }
        }


        internal void throwDisplayStatus(string message)
        {
            Display.DisplayStatusEventHandler executeEvent = OnDisplayStatusData;
            if (executeEvent != null)
            {
                executeEvent(message);
            }
        }

        internal void throwDisplayMessage(string message)
        {
            Display.DisplayMessageEventHandler executeEvent = OnDisplayMessageData;
            if (executeEvent != null)
            {
                executeEvent(message);
            }
        }

        internal void throwDisplayWarning(string message)
        {
            Display.DisplayWarningEventHandler executeEvent = OnDisplayWarningData;
            if (executeEvent != null)
            {
                executeEvent(message);
            }
        }

        internal void throwIncomingReceived(object message)
        {
            CallState.IncomingReceivedEventHandler executeEvent = OnIncomingCallData;
            if (executeEvent != null)
            {
                executeEvent(message);
            }
        }

        internal void throwOutgoingInit(object message)
        {
            CallState.OutgoingInitEventHandler executeEvent = OnOutgoingCallData;
            if (executeEvent != null)
            {
                executeEvent(message);
            }
        }

        internal void throwDefaultProxyChanged()
        {
            ProxyState.DefaultProxyChangeEventHandler executeEvent = OnDefaultProxyChangedData;
            if (executeEvent != null)
            {
                executeEvent();
            }
        }

        internal void handleSipRegister(object source, string message)
        {
            RegisterState.SipRegisterEventHandler executeEvent = OnSipRegisterData;
            if (executeEvent != null)
            {
                executeEvent(source, message);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private protected unsafe bool closeTunnel(_LinphoneTunnel* linphoneTunnel)
        {
            bool ret;
            // Tunnel servers are cleared first. Then every stored account is unregistered and
            // registered again, with its default flag taken from active != 0.
            NativeMethods.linphone_tunnel_clean_servers(linphoneTunnel);
            List<SIPAccount> accounts = SIPAccount.getAccounts();
            if (accounts != null)
            {
                foreach (SIPAccount account in accounts)
                {
                    bool isDefault = account.active != 0;
                    PrinelioSipAccount sipAccount = new PrinelioSipAccount(account.user, account.password, account.domain, isDefault);
                    sipAccount.doUnregister();
                    sipAccount.doRegister();
                }
            }

            // Disables the tunnel only if the native side reports it enabled.
            if (NativeMethods.linphone_tunnel_enabled(linphoneTunnel) != 0)
            {
                NativeMethods.linphone_tunnel_enable(linphoneTunnel, 0);
            }

            // ret is true when the tunnel ended up off, and the stored tunnel flag follows it. For
            // example, enabled reads 0, so ret is true and tunnel is saved as 0.
            ret = NativeMethods.linphone_tunnel_enabled(linphoneTunnel) != 1;
            Configuration configuration = Configuration.getConfiguration();
            configuration.tunnel = ret ? 0 : 1;
            configuration.update();
            // Registers are refreshed after the configuration is saved.
            NativeMethods.linphone_core_refresh_registers(m_core);
            return ret;
        }

        /// <summary>
        /// The mirror of closeTunnel: the tunnel server is the active line's SIP domain on port 443,
        /// the stored accounts are registered again and the tunnel is enabled. Returns true when the
        /// tunnel ended up on, and the stored tunnel flag follows it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private protected unsafe bool openTunnel(_LinphoneTunnel* linphoneTunnel)
        {
            bool ret;
            NativeMethods.linphone_tunnel_clean_servers(linphoneTunnel);
            SIPAccount active = SIPAccount.getActive();
            if (active != null)
            {
                _LinphoneTunnelConfig* config = NativeMethods.linphone_tunnel_config_new();
                NativeMethods.linphone_tunnel_config_set_host(config, NativeMethods.toNativeString(active.domain));
                NativeMethods.linphone_tunnel_config_set_port(config, 443);
                NativeMethods.linphone_tunnel_add_server(linphoneTunnel, config);
            }
            registerAccounts();

            NativeMethods.linphone_tunnel_enable(linphoneTunnel, 1);
            ret = NativeMethods.linphone_tunnel_enabled(linphoneTunnel) != 0;
            updateTunnel(ret);
            NativeMethods.linphone_core_refresh_registers(m_core);
            return ret;
        }

        /// <summary>
        /// Registers every stored account anew, as closeTunnel does, each as default when its row
        /// is the active line.
        /// </summary>
        private void registerAccounts()
        {
            List<SIPAccount> accounts = SIPAccount.getAccounts();
            if (accounts != null)
            {
                foreach (SIPAccount account in accounts)
                {
                    PrinelioSipAccount sipAccount = new PrinelioSipAccount(account.user, account.password, account.domain, account.active != 0);
                    sipAccount.doUnregister();
                    sipAccount.doRegister();
                }
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private protected unsafe bool openProxy(_LinphoneTunnel* linphoneTunnel)
        {
            InetProxy inetProxy = InetProxy.getProxy();
            bool ret = false;

            // Nothing is changed and false is returned unless a stored proxy exists with a
            // non-empty user and password. The host and port are not checked.
            if (inetProxy != null && !String.IsNullOrEmpty(inetProxy.user) && !String.IsNullOrEmpty(inetProxy.password))
            {
                sbyte* cproxy = NativeMethods.toNativeString(inetProxy.proxy);
                int port = inetProxy.port;
                sbyte* cUser = NativeMethods.toNativeString(inetProxy.user);
                sbyte* cPasswd = NativeMethods.toNativeString(inetProxy.password);
                String separator = "|";

                // Logs host, user and port joined by "|". The password is not included.
                Console.WriteLine("Proxy Data : " + inetProxy.proxy + separator + inetProxy.user + separator + inetProxy.port);
                NativeMethods.linphone_tunnel_set_http_proxy(linphoneTunnel, cproxy, port, cUser, cPasswd);
                // An already enabled tunnel is reconnected so it uses the new HTTP proxy.
                // Otherwise the tunnel is opened.
                if (NativeMethods.linphone_tunnel_enabled(linphoneTunnel) != 0)
                {
                    Console.WriteLine("Tunnel Habilitado, reseteando conexion");
                    NativeMethods.linphone_tunnel_reconnect(linphoneTunnel);
                }
                else
                {
                    Console.WriteLine("Habilitando Tunnel");
                    openTunnel(linphoneTunnel);
                }
                // Once the proxy has been set, ret is true and iproxy is saved as 1.
                ret = true;
                Configuration configuration = Configuration.getConfiguration();
                configuration.iproxy = 1;
                configuration.update();
            }

            return ret;
        }

        protected void updateTunnel([MarshalAs(UnmanagedType.U1)]bool tunnel)
        {
            Configuration configuration = Configuration.getConfiguration();
            // The configuration stores the flag as an int, 1 for true and 0 for false.
            configuration.tunnel = tunnel ? 1 : 0;
            configuration.update();
        }

        protected void updateProxy([MarshalAs(UnmanagedType.U1)]bool proxy)
        {
            Configuration configuration = Configuration.getConfiguration();
            // Same encoding as updateTunnel: 1 for true and 0 for false.
            configuration.iproxy = proxy ? 1 : 0;
            configuration.update();
        }

        #endregion
    }


}
