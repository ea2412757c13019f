/*
 * Exposes stream statistics from a wrapped IStreamStatisticsInfo to COM clients. Each property
 * rereads the library object on access. The three counters are cast to int, while frame rate and
 * bandwidth pass through unchanged as double.
 */
using System;
using System.Runtime.InteropServices;
using ThridLibray;
using System.Security.Permissions;
using System.Security;

namespace ZENREREX
{
    [Guid("3C1E9CED-04B7-4547-AC67-345DC9CB72BE")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [SecurityCritical]
    public class HRStreamStatisticsInfo : ActiveXControl
    {
        private IStreamStatisticsInfo _StreamStatisticsInfo;

        internal HRStreamStatisticsInfo(IStreamStatisticsInfo _streamStatisticsInfo)
        {
            _StreamStatisticsInfo = _streamStatisticsInfo;
        }

        /// <summary>
        /// Under C#'s default unchecked arithmetic, a counter above int.MaxValue wraps negative;
        /// for example, 2,147,483,648 would read back as -2,147,483,648.
        /// </summary>
        public int ImageError
        {
            get
            {
                return (int)_StreamStatisticsInfo.ImageError;
            }
        }

        public int LostPacketBlock
        {
            get
            {
                return (int)_StreamStatisticsInfo.LostPacketBlock;
            }
        }

        public int ImageReceived
        {
            get
            {
                return (int)_StreamStatisticsInfo.ImageReceived;
            }
        }

        public double Fps
        {
            get
            {
                return _StreamStatisticsInfo.Fps;
            }
        }

        public double Bandwidth
        {
            get
            {
                return _StreamStatisticsInfo.Bandwidth;
            }
        }
    }
}
