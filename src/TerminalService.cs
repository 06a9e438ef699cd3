using System;

namespace SaleSystemDemo
{
    /// <summary>
    /// A service that a discovered terminal offers.
    /// </summary>
    public class TerminalService
    {
        public String SN;
        public String ServiceId;
        public String ServiceType;
        public String PackageName;
        public String ServiceName;
        public String ServiceTypeName;
    }
}
