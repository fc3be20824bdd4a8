using System.Management;

namespace LorreVia.Tools
{
    /// <summary>
    /// Identifies this machine to the activation service.
    /// </summary>
    public class HardwareHelper
    {
        /// <summary>
        /// The processor id read through WMI; it stays the same across restarts.
        /// </summary>
        public string GetHardwareID()
        {
            string id = "";
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT ProcessorId FROM Win32_Processor"))
            {
                foreach (ManagementObject processor in searcher.Get())
                {
                    object value = processor["ProcessorId"];
                    if (value != null)
                    {
                        id = value.ToString();
                        break;
                    }
                }
            }
            return id;
        }
    }
}
