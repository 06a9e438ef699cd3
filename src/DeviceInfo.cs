using System;

namespace SaleSystemDemo
{
    /// <summary>
    /// A terminal found by discovery.
    /// </summary>
    public class DeviceInfo
    {
        public String CommType;
        public String SN;
        public String Model;
        public String Address;
        public String AliasName;
    }
}
