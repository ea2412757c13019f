/*
 * Lets COM clients count connected cameras and find one by index, key or GigE IP address. Each
 * lookup wraps a found IDevice in a new HRCamera, or returns null when no device matches.
 */
using System;
using System.Runtime.InteropServices;

using ThridLibray;

namespace ZENREREX
{
    [Guid("D9B5C5E9-D8A5-445A-8A2B-13281BFB9C4F")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [System.Security.SecurityCritical]
    public class HREnumerator : ActiveXControl
    {
        public int EnumDevice()
        {
            // Runs a new enumeration on each call and returns only the count.
            return Enumerator.EnumerateDevices().Count;
        }

        /// <summary>
        /// The channel is used directly as the Enumerator index. Each call builds a separate
        /// HRCamera, even for the same device.
        /// </summary>
        public HRCamera GetDeviceByChannel(int channel)
        {
            IDevice device = Enumerator.GetDeviceByIndex(channel);
            return device != null ? new HRCamera(device) : null;
        }

        public HRCamera GetDeviceByKey(string key)
        {
            IDevice device = Enumerator.GetDeviceByKey(key);
            return device != null ? new HRCamera(device) : null;
        }

        public HRCamera GetDeviceByGigeIP(string ip)
        {
            IDevice device = Enumerator.GetDeviceByGigeIP(ip);
            return device != null ? new HRCamera(device) : null;
        }
    }
}
