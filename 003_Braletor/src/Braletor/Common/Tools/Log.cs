using System;
using System.IO;
using System.Runtime.CompilerServices;


namespace Braletor.Common.Tools
{
    /// <summary>
    /// Appends timestamped lines to files under the per-user folder.
    /// </summary>
    public class Log
    {
        // file = ruta del archivo
        private static string _error_;
        //Constructor

        public Log() { }
        /// <summary>
        /// Holds the last message written, shared by all callers.
        /// </summary>
        public static string error {
            set { 
                _error_ = value; 
            }
            get { 
                return _error_; 
            } 
        }

        // One writer at a time: the message goes through the shared field and the file is opened
        // for appending by each call.
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void write(string file,string message) {
            error =message;
            //create file
            if (LorreVia.Global.UserFilePath == null)
            {
                string appData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                string prinelioPath = System.IO.Path.Combine(appData, "PRINELIO", "Softphone");

                LorreVia.Global.UserFilePath = prinelioPath;
            }

            DateTime NOW = DateTime.Now;
            // The file name starts with a backslash; Path.Combine keeps it as a relative segment,
            // giving "<folder>\Log\telviNex_....dbg". Its folder is made first when it is missing.
            string logFile = Path.Combine(LorreVia.Global.UserFilePath ,"Log"+file);
            Directory.CreateDirectory(Path.GetDirectoryName(logFile));
            using (System.IO.StreamWriter w = File.AppendText(logFile))
            { 
                // Time parts have no zero padding, e.g. 9:5:3.
                w.WriteLine(NOW.Hour + ":" + NOW.Minute + ":" + NOW.Second + " | " + error);
                w.Flush();
                w.Close();
            }
            
        }
        
    }
}
