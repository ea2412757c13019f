/*
 * Exposes a USB interface's identification strings and index to COM clients, reading each one from
 * the wrapped IUsbInterfaceInfo at the moment of access. The identifiers stay as the strings the
 * library returns, so callers compare or parse them themselves. The constructor is internal, so
 * instances come from code in this assembly.
 */
using System;
using System.Runtime.InteropServices;
using ThridLibray;
using System.Security.Permissions;
using System.Security;

namespace ZENREREX
{
    [Guid("872C2B4A-60C9-4217-9F9A-CC069CAF9602")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [SecurityCritical]
    public class HRUsbInterfaceInfo : ActiveXControl
    {
        private IUsbInterfaceInfo _UsbInterfaceInfo;

        /// <summary>
        /// The interface object is stored without a check, so a null argument fails only when a
        /// property is first read.
        /// </summary>
        internal HRUsbInterfaceInfo(IUsbInterfaceInfo _usbInterfaceInfo)
        {
            _UsbInterfaceInfo = _usbInterfaceInfo;
        }

        public string Description
        {
            get
            {
                return _UsbInterfaceInfo.Description;
            }
        }

        public string VendorID
        {
            get
            {
                return _UsbInterfaceInfo.VendorID;
            }
        }

        public string DeviceID
        {
            get
            {
                return _UsbInterfaceInfo.DeviceID;
            }
        }

        public string SubsystemID
        {
            get
            {
                return _UsbInterfaceInfo.SubsystemID;
            }
        }

        public string Revision
        {
            get
            {
                return _UsbInterfaceInfo.Revision;
            }
        }

        public string Speed
        {
            get
            {
                return _UsbInterfaceInfo.Speed;
            }
        }

        public int Index
        {
            get
            {
                return _UsbInterfaceInfo.Index;
            }
        }
    }
}
