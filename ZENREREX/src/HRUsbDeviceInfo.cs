/*
 * Makes a USB device descriptor readable from COM through get-only properties, each forwarding
 * straight to the wrapped IUsbDeviceInfo when it is read. Version, speed, power and identifier
 * fields arrive as strings and are not parsed here. The supported-speed and driver checks are
 * passed through as booleans.
 */
using System;
using System.Runtime.InteropServices;
using ThridLibray;
using System.Security.Permissions;
using System.Security;

namespace ZENREREX
{
    [Guid("2DBDAC87-0B13-4BE1-B298-B64C9D1F0928")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [SecurityCritical]
    public class HRUsbDeviceInfo : ActiveXControl
    {
        private IUsbDeviceInfo _UsbDeviceInfo;

        /// <summary>
        /// The descriptor is stored without a check, so a null argument fails only on the first
        /// property access.
        /// </summary>
        internal HRUsbDeviceInfo(IUsbDeviceInfo _usbDeviceInfo)
        {
            _UsbDeviceInfo = _usbDeviceInfo;
        }

        public string ConfigurationValid
        {
            get
            {
                return _UsbDeviceInfo.ConfigurationValid;
            }
        }

        public string GenCPVersion
        {
            get
            {
                return _UsbDeviceInfo.GenCPVersion;
            }
        }

        public string U3VVersion
        {
            get
            {
                return _UsbDeviceInfo.U3VVersion;
            }
        }

        public string DeviceGUID
        {
            get
            {
                return _UsbDeviceInfo.DeviceGUID;
            }
        }

        public string FamilyName
        {
            get
            {
                return _UsbDeviceInfo.FamilyName;
            }
        }

        public string U3VSerialNumber
        {
            get
            {
                return _UsbDeviceInfo.U3VSerialNumber;
            }
        }

        /// <summary>
        /// The library's lowercase is-prefixed members are republished under PascalCase names. Each
        /// speed flag is read separately, and none of them is compared with the Speed string.
        /// </summary>
        public bool IsLowSpeedSupported
        {
            get
            {
                return _UsbDeviceInfo.isLowSpeedSupported;
            }
        }

        public bool IsFullSpeedSupported
        {
            get
            {
                return _UsbDeviceInfo.isFullSpeedSupported;
            }
        }

        public bool IsHighSpeedSupported
        {
            get
            {
                return _UsbDeviceInfo.isHighSpeedSupported;
            }
        }

        public bool IsSuperSpeedSupported
        {
            get
            {
                return _UsbDeviceInfo.isSuperSpeedSupported;
            }
        }

        public string Speed
        {
            get
            {
                return _UsbDeviceInfo.Speed;
            }
        }

        /// <summary>
        /// MaxPower is returned in whatever text form the library supplies; no unit conversion or
        /// numeric parsing happens here.
        /// </summary>
        public string MaxPower
        {
            get
            {
                return _UsbDeviceInfo.MaxPower;
            }
        }

        public bool IsDriverInstalled
        {
            get
            {
                return _UsbDeviceInfo.isDriverInstalled;
            }
        }

        /// <summary>
        /// Index is forwarded as reported and is not checked against any device list in this class.
        /// </summary>
        public int Index
        {
            get
            {
                return _UsbDeviceInfo.Index;
            }
        }
    }
}
