using System;
using Braletor.Common.Tools;

namespace LorreVia.Tools
{
    /// <summary>
    /// The program's own log, written through the data layer's Log into the user's Log folder.
    /// </summary>
    public class CustomeLog
    {
        public static void writeLog(string message)
        {
            DateTime NOW = DateTime.Now;
            Log.write("\\LorreVia_" + NOW.Day.ToString("00") + NOW.Month.ToString("00") + NOW.Year + ".log", message);
        }
    }
}
