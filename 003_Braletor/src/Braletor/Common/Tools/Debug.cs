using System;

namespace Braletor.Common.Tools
{
    /// <summary>
    /// Writes to the console and to a daily log file whenever _DEBUG is set.
    /// </summary>
    public class Debug
    {
        //Esta variable determina si realiza o no acciones aparte de lo normal
        public const bool _DEBUG = true;
        //Esta variable determina si debe escribir en un archivo la informacion
        public const bool _DEBUG_FILE = true;

        public static void echo(String str) {
            //Verificar si el Debug esta activo o no
            if (_DEBUG) {
                Console.WriteLine(str);
                DateTime NOW = DateTime.Now;
                // Day and month take two digits each, so each date has its own file: 1/11/2024
                // becomes "01112024" and 11/1/2024 "11012024".
                Log.write("\\telviNex_" + NOW.Day.ToString("00") + NOW.Month.ToString("00") + NOW.Year + ".dbg", str);

            }
        }
    }
}
