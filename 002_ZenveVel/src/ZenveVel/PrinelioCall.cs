/*
 * Wraps one native linphone call for the UI: it raises events for call state, duration and
 * quality, and offers controls for answering, hanging up, DTMF, volume, microphone and video.
 * accept, reject, terminate and sendDtmf hold the lock of the shared PrinelioCore instance around
 * their native calls; the volume, mute and video methods call the native layer without it. The
 * call direction is read once in the constructor, and accept and reject work only on incoming
 * calls. throwCallStart marks the call active and starts two named background threads, each given
 * this call; throwCallError, throwCallEnded and callTerminated clear that mark, and isCalling
 * reports it.
 */
using System;
using System.Threading;
using System.Xml.Serialization;
using Braletor.SQLite.LorreVia;

namespace ZenveVel
{
    public unsafe partial class PrinelioCall : IDisposable
    {
        /// <summary>
        /// Raised by throwDisplayDuration with the formatted duration, and OnDisplayQuality by
        /// throwDisplayQuality with the native quality value; nothing is raised when no handler is
        /// attached.
        /// </summary>
        public event Display.DisplayDurationEventHandler OnDisplayDuration;
        public event Display.DisplayQualityEventHandler OnDisplayQuality;

        /// <summary>
        /// Each call-state event is raised by the matching throw method below with the message that
        /// method was given.
        /// </summary>
        public event CallState.ErrorEventHandler OnCallError;
        public event CallState.EndEventHandler OnCallEnded;
        public event CallState.ConnectedEventHandler OnCallConnected;
        public event CallState.OutgoingRingingEventHandler OnCallOutgoingRinging;
        public event CallState.UpdatedByRemoteEventHandler OnUpdatedByRemote;
        public event CallState.StreamsRunningEventHandler OnCallStreamsRunning;

        /// <summary>
        /// Created and started by throwCallStart; each thread receives this call as its start
        /// argument.
        /// </summary>
        private Thread m_chrono;
        private Thread m_qchecker;

        /// <summary>
        /// Native call handle given to the constructor; every native call in this class goes
        /// through it.
        /// </summary>
        private unsafe _LinphoneCall* m_call;

        /// <summary>
        /// Set true by throwCallStart and back to false by throwCallError, throwCallEnded and
        /// callTerminated.
        /// </summary>
        private bool m_isCalling = false;
        private bool m_isCallIncoming = false;

        /// <summary>
        /// These three values are set and read only through their setters and getters; no other
        /// code in this class uses them.
        /// </summary>
        private bool m_isPrinelioUser = false;

        private string userPhone;
        private string userName;

        /// <summary>
        /// Bounds in decibels for the 3 dB playback gain steps of incrementVolume and
        /// decrementVolume.
        /// </summary>
        private static int MIN_VOLUME = -12;
        private static int MAX_VOLUME = +12;

        public void accept()
        {
            // An outgoing call throws NotSupportedException here, as it does in reject.
            if (!m_isCallIncoming)
                throw new NotSupportedException();

            PrinelioCore.getInstance().@lock();
            // Pausing all calls before accepting leaves this call as the only one running.
            NativeMethods.linphone_core_pause_all_calls(PrinelioCore.getInstance().getLinphoneCore());
            NativeMethods.linphone_core_accept_call(PrinelioCore.getInstance().getLinphoneCore(), m_call);
            PrinelioCore.getInstance().unlock();
        }

        public void reject()
        {
            if (!m_isCallIncoming)
                throw new NotSupportedException();

            PrinelioCore.getInstance().@lock();
            // Rejecting ends the call through the same native terminate call that terminate uses,
            // but only after the direction check.
            NativeMethods.linphone_core_terminate_call(PrinelioCore.getInstance().getLinphoneCore(), m_call);
            PrinelioCore.getInstance().unlock();
        }

        public void terminate()
        {
            PrinelioCore.getInstance().@lock();
            NativeMethods.linphone_core_terminate_call(PrinelioCore.getInstance().getLinphoneCore(), m_call);
            PrinelioCore.getInstance().unlock();
        }

        public string getRemoteAddress()
        {
            // Only the user part of the remote SIP address is returned, e.g. 100 for
            // sip:100@<domain>.
            return new string(NativeMethods.linphone_address_get_username(NativeMethods.linphone_call_get_remote_address(m_call)));
        }

        public string getRemoteAgent()
        {
            return new string(NativeMethods.linphone_call_get_remote_user_agent(m_call));
        }

        public void setUserName(string s)
        {
            this.userName = s;
        }

        public string getUserName()
        {
            return this.userName;
        }

        public void setUserPhone(string s)
        {
            this.userPhone = s;
        }

        public string getUserPhone()
        {
            return this.userPhone;
        }

        public void setIsPrinelioUser(bool s)
        {
            m_isPrinelioUser = s;
        }

        public bool getIsPrinelioUser()
        {
            return m_isPrinelioUser;
        }

        public bool isVideoCall()
        {
            unsafe
            {
                // Uses the parameters offered by the remote side; a null parameter block, or video
                // off there, gives false.
                var param = NativeMethods.linphone_call_get_remote_params(m_call);

                if (param != null && NativeMethods.linphone_call_params_video_enabled(param) != 0)
                    return true;
                return false;
            }
        }

        public void sendDtmf(char dtmf)
        {
            PrinelioCore.getInstance().@lock();
            // The character is narrowed to a signed byte, so digits, star and hash keep their
            // ASCII codes, e.g. '5' becomes 53.
            SByte code = (SByte)dtmf;
            // The tone is sent to the remote side and also played locally for 100 milliseconds,
            // both through the call's own core.
            NativeMethods.linphone_core_send_dtmf(NativeMethods.linphone_call_get_core(m_call), code);
            NativeMethods.linphone_core_play_dtmf(NativeMethods.linphone_call_get_core(m_call), code, 100);
            PrinelioCore.getInstance().unlock();
        }

        public void incrementVolume()
        {
            float currValue = NativeMethods.linphone_core_get_playback_gain_db(this.getPrinelioCore().getLinphoneCore());
            // The gain moves up by 3 dB only while it lies in [-12, 12), e.g. 0 goes to 3 and 9
            // goes to 12; at 12, or below -12, nothing changes.
            if (currValue >= MIN_VOLUME && currValue < MAX_VOLUME)
            {
                currValue = currValue + 3;
                NativeMethods.linphone_core_set_playback_gain_db(this.getPrinelioCore().getLinphoneCore(), currValue);
            }
        }

        public void decrementVolume()
        {
            float currValue = NativeMethods.linphone_core_get_playback_gain_db(this.getPrinelioCore().getLinphoneCore());
            // Mirror of incrementVolume: only gains in (-12, 12] step down by 3, e.g. -9 goes to
            // -12, after which further calls do nothing.
            if (currValue > MIN_VOLUME && currValue <= MAX_VOLUME)
            {
                currValue = currValue - 3;
                NativeMethods.linphone_core_set_playback_gain_db(this.getPrinelioCore().getLinphoneCore(), currValue);
            }
        }

        public float getCurrentVolume()
        {
            return NativeMethods.linphone_core_get_playback_gain_db(this.getPrinelioCore().getLinphoneCore());
        }

        public void mute()
        {
            // The mute state is checked first, so repeated calls leave it as it is; unmute does
            // the reverse.
            if (NativeMethods.linphone_core_is_mic_muted(PrinelioCore.getInstance().getLinphoneCore()) == 0)
                NativeMethods.linphone_core_mute_mic(PrinelioCore.getInstance().getLinphoneCore(), 1);
        }

        public void unmute()
        {
            if (NativeMethods.linphone_core_is_mic_muted(PrinelioCore.getInstance().getLinphoneCore()) != 0)
            {
                NativeMethods.linphone_core_mute_mic(PrinelioCore.getInstance().getLinphoneCore(), 0);
            }
        }

        public void setVideoStreamControl(uint windowId)
        {
            unsafe
            {
                // The window id is set on the core as a whole, not only on this call.
                NativeMethods.linphone_core_set_native_video_window_id(PrinelioCore.getInstance().getLinphoneCore(), windowId);
            }
        }

        public void enableVideoStream(byte enabled)
        {
            unsafe
            {
                // The current parameters are copied and video is switched in the copy, which is
                // sent as a call update and then destroyed here.
                var curParam = NativeMethods.linphone_call_get_current_params(m_call);
                var newParam = NativeMethods.linphone_call_params_copy(curParam);
                NativeMethods.linphone_call_params_enable_video(newParam, enabled);
                NativeMethods.linphone_core_update_call(PrinelioCore.getInstance().getLinphoneCore(), m_call, newParam);
                NativeMethods.linphone_call_params_destroy(newParam);
            }
        }

        public void acceptVideoStream()
        {
            unsafe
            {
                var curParam = NativeMethods.linphone_call_get_current_params(m_call);
                // The remote side's pending update is deferred first, then answered with a copy of
                // the current parameters that has video turned on.
                NativeMethods.linphone_core_defer_call_update(PrinelioCore.getInstance().getLinphoneCore(), m_call);

                var newParam = NativeMethods.linphone_call_params_copy(curParam);
                NativeMethods.linphone_call_params_enable_video(newParam, 1);
                NativeMethods.linphone_core_accept_call_update(PrinelioCore.getInstance().getLinphoneCore(), m_call, newParam);
                NativeMethods.linphone_call_params_destroy(newParam);
            }
        }

        public bool IsVideoEnable()
        {
            unsafe
            {
                // True only when the native flag byte is exactly 1, whereas isVideoCall accepts
                // any non-zero value.
                return NativeMethods.linphone_call_params_video_enabled(NativeMethods.linphone_call_get_current_params(m_call)) == 0x01;
            }
        }

        internal unsafe PrinelioCall(_LinphoneCall* call)
        {
            m_call = call;
            // accept and reject rely on this direction, which is never read again.
            m_isCallIncoming = NativeMethods.linphone_call_get_dir(call) == _LinphoneCallDir.LinphoneCallIncoming;
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        internal unsafe void throwCallStart()
        {
            m_isCalling = true;

            // Each thread runs a static run method that receives this call as its start argument.
            m_chrono = new Thread(new ParameterizedThreadStart(PrinelioChronometer.run));
            m_qchecker = new Thread(new ParameterizedThreadStart(PrinelioQualityChecker.run));

            PrinelioCore.getInstance().@lock();
            // The call id is read under the core lock and gives each thread a distinct name,
            // chrono_ or qchecker_ followed by the id.
            string ss = NativeMethods.getCallId(m_call);
            Console.WriteLine("CallID: " + ss);
            PrinelioCore.getInstance().unlock();

            m_chrono.Name = "chrono_" + ss;

            PrinelioCore.getInstance().@lock();
            string s = NativeMethods.getCallId(m_call);
            Console.WriteLine("CallID: " + s);
            PrinelioCore.getInstance().unlock();

            m_qchecker.Name = "qchecker_" + s;

            // m_isCalling is already true when the two threads start.
            m_chrono.Start(this);
            m_qchecker.Start(this);
        }

        internal void throwDisplayDuration()
        {
            // The text comes from getDuration, e.g. 125 seconds gives 02:05.
            string dur = getDuration();
            if (OnDisplayDuration != null)
                OnDisplayDuration(dur);
        }

        /// <summary>
        /// The call's duration as minutes and seconds, hours folded into the minutes as the call
        /// screen shows it, e.g. 3725 seconds gives "62:05".
        /// </summary>
        public string getDuration()
        {
            int seconds = NativeMethods.linphone_call_get_duration(m_call);
            // D2 is a minimum width, so 6000 seconds gives 100:00 and is not cut to two digits.
            return String.Format("{0:D2}:{1:D2}", seconds / 60, seconds % 60);
        }

        internal unsafe void throwDisplayQuality()
        {
            // The native quality value at this moment is passed unchanged to the handlers.
            float quality = NativeMethods.linphone_call_get_current_quality(m_call);
            if (OnDisplayQuality != null)
                OnDisplayQuality(quality);
        }

        internal void throwCallError(string message)
        {
            if (OnCallError != null)
                OnCallError(message);

            // The flag is cleared only after the handlers have run, so a handler still sees
            // isCalling as true.
            m_isCalling = false;
        }

        internal void throwCallEnded(string message)
        {
            if (OnCallEnded != null)
                OnCallEnded(message);

            // As in throwCallError, handlers run while isCalling is still true.
            m_isCalling = false;
        }

        internal void throwOutgoingRinging(string message)
        {
            if (OnCallOutgoingRinging != null)
                OnCallOutgoingRinging(message);
        }

        internal void throwCallConnected(string message)
        {
            if (OnCallConnected != null)
                OnCallConnected(message);
        }

        internal void throwCallStreamsRunning(string message)
        {
            if (OnCallStreamsRunning != null)
                OnCallStreamsRunning(message);
        }

        internal PrinelioCore getPrinelioCore()
        {
            // All calls share the one core from PrinelioCore.getInstance; the volume methods reach
            // the core through here.
            return PrinelioCore.getInstance();
        }

        internal unsafe float getQuality()
        {
            // The same native value that throwDisplayQuality passes to its handlers.
            return NativeMethods.linphone_call_get_current_quality(m_call);
        }

        internal bool isCallIncoming()
        {
            return m_isCallIncoming;
        }

        internal void callTerminated()
        {
            m_isCalling = false;
        }

        internal bool isCalling()
        {
            return m_isCalling;
        }

        internal unsafe string getCallID()
        {
            // The id is read under the core lock and also written to the console.
            PrinelioCore.getInstance().@lock();
            string ss = NativeMethods.getCallId(m_call);
            Console.WriteLine("CallID: " + ss);
            PrinelioCore.getInstance().unlock();

            return ss;
        }

        internal unsafe void updateByRemote()
        {
            NativeMethods.linphone_core_get_video_policy(PrinelioCore.getInstance().getLinphoneCore());
            // Compares the video flag in the remote side's parameters with the one in this side's
            // current parameters.
            byte remoteVideo = NativeMethods.linphone_call_params_video_enabled(NativeMethods.linphone_call_get_remote_params(m_call));
            byte localVideo = NativeMethods.linphone_call_params_video_enabled(NativeMethods.linphone_call_get_current_params(m_call));

            // The event fires, with an empty message, only when the remote side has video on while
            // it is off locally, e.g. the remote turns on a camera during an audio call;
            // acceptVideoStream can then answer it.
            if (localVideo == 0)
                if (remoteVideo != 0)
                    if (OnUpdatedByRemote != null)
                        OnUpdatedByRemote("");
        }
    }
}
