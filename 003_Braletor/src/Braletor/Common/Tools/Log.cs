using System;
using System.IO;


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

        public static void write(string file,string e) {
            error =e;
            //create file
            if (LorreVia.Global.UserFilePath == null)
            {
                string appData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                // The folder is not created here, so AppendText throws if it does not exist.
                string prinelioPath = System.IO.Path.Combine(appData, "PRINELIO", "Softphone");

                LorreVia.Global.UserFilePath = prinelioPath;
            }

            DateTime NOW = DateTime.Now;
            // The file name starts with a backslash; Path.Combine keeps it as a relative segment,
            // giving "<folder>\Log\telviNex_....dbg".
            using (System.IO.StreamWriter w = File.AppendText(Path.Combine(LorreVia.Global.UserFilePath ,"Log"+file)))
            { 
                // Time parts have no zero padding, e.g. 9:5:3.
                w.WriteLine(NOW.Hour + ":" + NOW.Minute + ":" + NOW.Second + " | " + error);
                w.Flush();
                w.Close();
            }
            
        }
        
    }
}
