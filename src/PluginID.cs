using System;
using System.Xml.Serialization;

namespace Converter
{
    /// <summary>
    /// 
    /// </summary>
    public class PluginID
    {
        /// <summary>
        /// GUID that identifies the PortWatch plugin
        /// </summary>
        public const string PortWatchID = "D9861530-968A-4902-A215-11BCC1369EE2";
        /// <summary>
        /// GUID that identifies the ShiftCode plugin
        /// </summary>
        public const string ShiftCodeID = "AB3E0011-0AE3-4E58-B0B2-B43C117ED01E";
    }
}
