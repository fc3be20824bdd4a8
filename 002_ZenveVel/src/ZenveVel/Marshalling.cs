/*
 * Declares the interop shapes the engine's P/Invoke signatures use: empty structs as typed handles
 * for engine objects, the callback table passed to core creation, and enums carrying the engine's
 * integer call states, directions, statuses and registration states.
 */
namespace ZenveVel {
    //interop code to native code

    internal struct _LinphoneCore { }
    /// <summary>
    /// Empty structs like these only give each engine pointer its own type. They are never created
    /// or dereferenced in managed code, so their size does not matter.
    /// </summary>
    internal struct _LinphoneCall { }
    internal struct _LinphoneCallParams { }
    internal struct _LinphoneCallLog { }
    /// <summary>
    /// The engine's callback table: one function pointer per slot, in the engine's order. A zero
    /// slot is a notification the wrapper does not take.
    /// </summary>
    internal struct _LinphoneCoreVTable
    {
        /// <summary>
        /// Every field is pointer-sized and laid out in declaration order, so the order here must
        /// match the engine's table slot for slot. Inserting or dropping a field shifts every later
        /// callback.
        /// </summary>
        public System.IntPtr global_state_changed;
        /// <summary>
        /// This slot takes a RegistrationStateChangedCb pointer, call_state_changed takes a
        /// CallStateChangedCb and display_status takes a DisplayStatusCb.
        /// </summary>
        public System.IntPtr registration_state_changed;
        public System.IntPtr call_state_changed;
        public System.IntPtr notify_presence_recv;
        public System.IntPtr new_subscription_request;
        public System.IntPtr auth_info_requested;
        public System.IntPtr call_log_updated;
        public System.IntPtr text_received;
        public System.IntPtr message_received;
        public System.IntPtr dtmf_received;
        public System.IntPtr refer_received;
        public System.IntPtr call_encryption_changed;
        public System.IntPtr transfer_state_changed;
        public System.IntPtr buddy_info_updated;
        public System.IntPtr notify_recv;
        public System.IntPtr call_stats_updated;
        public System.IntPtr display_status;
        public System.IntPtr display_message;
        public System.IntPtr display_warning;
        public System.IntPtr display_url;
        public System.IntPtr show;
    }
    internal struct _LinphoneVideoPolicy { }
    internal struct _LinphoneTunnel { }
    internal struct _LinphoneTunnelConfig { }
    internal struct _LinphoneProxyConfig { }
    internal struct _LinphoneAuthInfo { }
    internal struct _MSList { }
    internal struct SalAddress { }

    /// <summary>
    /// The engine reports call states as these integers, and onCallStateChanged switches on them.
    /// Each value must equal the engine's own number, because a renumbered member would send a
    /// state to the wrong case.
    /// </summary>
    internal enum _LinphoneCallState
    {
        LinphoneCallIdle = 0,
        LinphoneCallIncomingReceived = 1,
        LinphoneCallOutgoingInit = 2,
        LinphoneCallOutgoingProgress = 3,
        LinphoneCallOutgoingRinging = 4,
        LinphoneCallOutgoingEarlyMedia = 5,
        LinphoneCallConnected = 6,
        LinphoneCallStreamsRunning = 7,
        LinphoneCallPausing = 8,
        LinphoneCallPaused = 9,
        LinphoneCallResuming = 10,
        LinphoneCallRefered = 11,
        LinphoneCallError = 12,
        LinphoneCallEnd = 13,
        LinphoneCallPausedByRemote = 14,
        LinphoneCallUpdatedByRemote = 15,
        LinphoneCallIncomingEarlyMedia = 16,
        LinphoneCallUpdated = 17
    }

    /// <summary>
    /// Like the call states, these carry the engine's integer values through the interop
    /// signatures. Call.add stores the direction and status as they are.
    /// </summary>
    internal enum _LinphoneCallDir
    {
        LinphoneCallOutgoing = 0,
        LinphoneCallIncoming = 1
    }

    internal enum _LinphoneCallStatus
    {
        LinphoneCallSuccess = 0,
        LinphoneCallAborted = 1,
        LinphoneCallMissed = 2,
        LinphoneCallDeclined = 3
    }

    /// <summary>
    /// onRegistrationStateChanged passes these values to linphone_registration_state_to_string for
    /// its log line.
    /// </summary>
    internal enum _LinphoneRegistrationState
    {
        LinphoneRegistrationNone = 0,
        LinphoneRegistrationProgress = 1,
        LinphoneRegistrationOk = 2,
        LinphoneRegistrationCleared = 3,
        LinphoneRegistrationFailed = 4
    }
}
