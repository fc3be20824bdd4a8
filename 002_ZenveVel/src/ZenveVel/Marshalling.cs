namespace ZenveVel {
    //interop code to native code

    internal struct _LinphoneCore { }
    /// <summary>
    /// Opaque handles for native engine objects. They are only ever used through pointers and their
    /// layout is never read from managed code.
    /// </summary>
    internal struct _LinphoneCall { }
    internal struct _LinphoneCallParams { }
    internal struct _LinphoneCallLog { }
    internal struct _LinphoneCoreVTable { }
    internal struct _LinphoneVideoPolicy { }
    internal struct _LinphoneTunnel { }
    internal struct _LinphoneTunnelConfig { }
    internal struct _LinphoneProxyConfig { }
    internal struct _LinphoneAuthInfo { }
    internal struct _MSList { }
    internal struct SalAddress { }

    /// <summary>
    /// These values must match the native call-state numbering exactly, because the engine passes
    /// the state as an integer.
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
    /// Empty enums only carry native integer values through the interop signatures.
    /// </summary>
    internal enum _LinphoneCallDir { }

    internal enum _LinphoneCallStatus { }

    internal enum _LinphoneRegistrationState { }
}
