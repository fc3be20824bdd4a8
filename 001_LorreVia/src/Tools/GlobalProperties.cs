/*
 * Holds process-wide static settings and flags that other classes read and write directly: app
 * version values, the processor ID, the line being activated, and call state. WebServicesHandler
 * reads ProcessorID, AppVersionString, newPhoneLine, LineDescription and NoLinesConnected from
 * here, so these need values before its activation calls run.
 */
namespace LorreVia.Tools
{
    public class GlobalProperties
    {
        public static string OSVersion = "";
        public static double AppVersion = 3F;
        /// <summary>
        /// This string, not AppVersion, is what WebServicesHandler sends in the X-App-Version
        /// header.
        /// </summary>
        public static string AppVersionString = "3.00";
        public static string ProcessorID;
        public enum AppStates { Normal, LaunchCall }
        public static AppStates ActualState = AppStates.Normal;
        public static bool WaitingActivation = false;

        private static bool _restartLineas = false;
        public static string LineDescription;
        /// <summary>
        /// This property and CanGetCalls only store and return their backing fields, with no other
        /// effect.
        /// </summary>
        public static bool RestartLines
        {
            get
            {
                return _restartLineas;

            }
            set
            {
                _restartLineas = value;
            }
        }
        private static bool _canGetCalls;
        public static bool CanGetCalls
        {
            get
            {
                return _canGetCalls;
            }
            set
            {
                _canGetCalls = value;
            }
        }
        public static string OSInfo
        {
            get;
            set;

        }
        public static string newPhoneLine;
        public static string LastNumber="";
        public static bool NoLinesConnected = false;
        public static bool AvoidDisposePrinelioCore = false;
        public static bool OnCall = false;
        public static bool ProtectCalls = true;
        public static bool IsIPCall = false;
        public static bool ShowWhatsNew = false;
        public static bool RestartApp
        {
            get;
            set;
        }


    }
}
