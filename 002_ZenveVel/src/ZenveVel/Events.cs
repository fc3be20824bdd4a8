namespace ZenveVel
{
    /// <summary>
    /// Handlers for the engine's display texts and for the figures of a running call.
    /// </summary>
    public class Display
    {
        public delegate void DisplayStatusEventHandler(string message);
        public delegate void DisplayMessageEventHandler(string message);
        public delegate void DisplayWarningEventHandler(string message);
        public delegate void DisplayDurationEventHandler(string duration);
        public delegate void DisplayQualityEventHandler(float quality);
    }

    /// <summary>
    /// Handlers for the call states. The incoming and outgoing events carry the PrinelioCall, the
    /// others the engine's message.
    /// </summary>
    public class CallState
    {
        public delegate void IncomingReceivedEventHandler(object call);
        public delegate void OutgoingInitEventHandler(object call);
        public delegate void ErrorEventHandler(string message);
        public delegate void EndEventHandler(string message);
        public delegate void ConnectedEventHandler(string message);
        public delegate void OutgoingRingingEventHandler(string message);
        public delegate void UpdatedByRemoteEventHandler(string message);
        public delegate void StreamsRunningEventHandler(string message);
    }

    /// <summary>
    /// Handler for registration changes; source is the PrinelioSipAccount.
    /// </summary>
    public class RegisterState
    {
        public delegate void SipRegisterEventHandler(object source, string message);
    }

    public class ProxyState
    {
        public delegate void DefaultProxyChangeEventHandler();
    }
}
