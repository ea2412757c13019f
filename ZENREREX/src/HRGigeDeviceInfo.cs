/*
 * Presents network settings from a wrapped IGigeDeviceInfo as read-only COM properties. Each read
 * is forwarded at the moment of access, with no caching or conversion. Addresses, mask, gateway
 * and configuration come through as the strings the library returns and are not parsed or
 * validated here, so callers must interpret them.
 */
using System;
using System.Runtime.InteropServices;
using ThridLibray;
using System.Security.Permissions;
using System.Security;

namespace ZENREREX
{
    [Guid("4544F65E-F87C-4E83-AF73-E5DB70EC9B01")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [SecurityCritical]
    public class HRGigeDeviceInfo : ActiveXControl
    {
        private IGigeDeviceInfo _GigeDeviceInfo;

        /// <summary>
        /// The wrapped object is stored unchecked, so a null argument fails only when a property is
        /// first read.
        /// </summary>
        internal HRGigeDeviceInfo(IGigeDeviceInfo _gigeDeviceInfo)
        {
            _GigeDeviceInfo = _gigeDeviceInfo;
        }

        public string GateWay
        {
            get
            {
                return _GigeDeviceInfo.GateWay;
            }
        }

        public int Index
        {
            get
            {
                return _GigeDeviceInfo.Index;
            }
        }

        public string IpAddress
        {
            get
            {
                return _GigeDeviceInfo.IpAddress;
            }
        }

        public string IpConfiguration
        {
            get
            {
                return _GigeDeviceInfo.IpConfiguration;
            }
        }

        public string MacAddress
        {
            get
            {
                return _GigeDeviceInfo.MacAddress;
            }
        }

        public string ProtocolVersion
        {
            get
            {
                return _GigeDeviceInfo.ProtocolVersion;
            }
        }

        public string SubnetMask
        {
            get
            {
                return _GigeDeviceInfo.SubnetMask;
            }
        }
        
    }
}
