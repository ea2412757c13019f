/*
 * Exposes a device descriptor to COM clients as read-only properties. Each property reads the
 * wrapped IDeviceInfo afresh on every access rather than caching, so callers always see the
 * library's current values. The Guid and AutoDual attributes give the class a fixed COM identity
 * and let clients bind through both late-bound dispatch and a generated dual interface. The
 * constructor is internal, so instances are handed out by code in this assembly.
 */
using System;
using System.Runtime.InteropServices;
using ThridLibray;
using System.Security.Permissions;
using System.Security;

namespace ZENREREX
{
    [Guid("444D17DF-D436-4B99-B27C-816602B44A1D")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [SecurityCritical]
    public class HRDeviceInfo : ActiveXControl
    {
        private IDeviceInfo m_DeviceInfo;
        /// <summary>
        /// The descriptor is stored without a check, so a null argument shows up only as a
        /// NullReferenceException on the first property read.
        /// </summary>
        internal HRDeviceInfo(IDeviceInfo deviceInfo)
        {
            m_DeviceInfo = deviceInfo;
        }

        public string Name
        {
            get
            {
                return m_DeviceInfo.Name;
            }
        }

        public string Key
        {
            get
            {
                return m_DeviceInfo.Key;
            }
        }

        public string Vendor
        {
            get
            {
                return m_DeviceInfo.Vendor;
            }
        }

        public string Model
        {
            get
            {
                return m_DeviceInfo.Model;
            }
        }

        public string Version
        {
            get
            {
                return m_DeviceInfo.Version;
            }
        }

        public string SerialNumber
        {
            get
            {
                return m_DeviceInfo.SerialNumber;
            }
        }

        public int DeviceType
        {
            get
            {
                return m_DeviceInfo.DeviceType;
            }
        }

        public string ManufactureInfo
        {
            get
            {
                return m_DeviceInfo.ManufactureInfo;
            }
        }

        public int Index
        {
            get
            {
                return m_DeviceInfo.Index;
            }
        }
    }
}
