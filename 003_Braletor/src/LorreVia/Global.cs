/*
 * Holds one process-wide folder path; Log.write fills it when it is null.
 */
namespace LorreVia
{
    public class Global
    {
        public static string UserFilePath { get; set; }
    }
}
